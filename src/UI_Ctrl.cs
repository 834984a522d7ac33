/*
 * Base for UI panels that show and hide themselves with a fade-and-scale animation and can move to
 * the top of their sibling order.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UI_Ctrl : MonoBehaviour {

    protected UIManager uiManager;

    protected void Init()
    {
        // UIManager.instance is fetched only while the field is still null; Init then raises this
        // panel so it draws above its siblings.
        if (uiManager == null)
        {
            uiManager = UIManager.instance;
        }

        SetTopHierarchy();
    }

    /// <param name="panel">背景</param>
    /// <param name="scaleImg">中间图片</param>
    public void PlayUIStartAnim(Image panel, Image scaleImg, EventListener.EventCallBack callBack = null)
    {
        Show();
        // The panel starts fully transparent and tweens to 50% black over 0.3s while the image
        // grows from zero; the callback fires when the scale tween ends.
        panel.color = new Color(1, 1, 1, 0);

        panel.DOColor(new Color(0, 0, 0, 0.5f), 0.3f);
        scaleImg.transform.localScale = new Vector3(0, 0, 0);
        scaleImg.transform.DOScale(1, 0.3f).OnComplete(() => {
            if (callBack != null)
            {
                callBack();
            }
        });
    }

    public void PlayUICloseAnim(Image panel, Image scaleImg)
    {
        panel.DOColor(new Color(0, 0, 0, 0), 0.3f);
        scaleImg.transform.DOScale(0, 0.3f);
        // Hide is invoked by name after the same 0.3s the tweens take, so renaming Hide would
        // silently stop the panel from deactivating.
        Invoke("Hide", 0.3f);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetTopHierarchy()
    {
        transform.SetAsLastSibling();
    }
}
