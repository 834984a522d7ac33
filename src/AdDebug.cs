/*
 * Forwards a named ad event to the matching NativeBridge callback with a fixed message string,
 * then destroys its own GameObject. The bridge is looked up once in Awake, so the GameManager
 * object must already exist when this one wakes.
 */
using UnityEngine;
using UnityEngine.UI;
public class AdDebug : MonoBehaviour
{
    NativeBridge nativeBridge;
    private void Awake()
    {
        // GameObject.Find returns null when no object has this name, and calling GetComponent on
        // that null throws, so the GameManager object must be in the scene first.
        nativeBridge = GameObject.Find("GameManager").GetComponent<NativeBridge>();
    }

    /// <summary>
    /// Only the five listed names have an effect; any other name, including null, matches no case
    /// and leaves this object alive.
    /// </summary>
    public void OnButtonClick(string name)
    {
        switch (name)
        {
            case "onAdShow":
                // Unity's bool conversion is false for a missing or destroyed component, so the
                // callback is skipped but the object is still destroyed.
                if (nativeBridge)
                {
                    nativeBridge.onAdShow("广告展示");
                }
                DestroyThis();
                break;
            case "onAdFailed":
                if (nativeBridge)
                {
                    nativeBridge.onAdFailed("广告失败");
                }
                DestroyThis();
                break;
            case "onAdClick":
                if (nativeBridge)
                {
                    nativeBridge.onAdClick("广告点击");
                }
                DestroyThis();
                break;
            case "onVideoPlayComplete":
                if (nativeBridge)
                {
                    nativeBridge.onVideoPlayComplete("视频播放完成");
                }
                DestroyThis();
                break;
            case "onAdClose":
                if (nativeBridge)
                {
                    nativeBridge.onAdClose("广告关闭");
                }
                DestroyThis();
                break;
        }
    }
    public void DestroyThis()
    {
        Destroy(this.gameObject);
    }
}
