/*
 * Keeps the first UIManager to wake in instance and passes each toast, with its long-or-short
 * flag, to NativeBridge.
 */
using UnityEngine;

/// <summary>
/// UI管理：提示信息交给原生层显示
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void ShowToast(string msg, bool isLongTime)
    {
        NativeBridge.Instance.ToastShow(msg, isLongTime);
    }
}
