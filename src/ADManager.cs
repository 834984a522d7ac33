/*
 * Routes the game's ad, toast and exit calls to NativeBridge.Instance, and the other calls to
 * static methods of the Android class named in calssl, which must be set before those calls. The
 * first ADManager to wake becomes _instance.
 */
using System;
using UnityEngine;

/// <summary>
/// 广告入口：广告、提示和退出交给 NativeBridge，其余调用安卓类 calssl
/// </summary>
public class ADManager : MonoBehaviour
{
    public static ADManager _instance;
    public bool isGuoNei;
    public string calssl;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    public void showInsert()
    {
        NativeBridge.Instance.ShowInsertAd(null, null);
    }

    public void showBanner()
    {
        NativeBridge.Instance.ShowBannerAd(null, null);
    }

    public void showVideo(Action cb)
    {
        NativeBridge.Instance.ShowVideoAd(new EventListener.EventCallBack(cb), null);
    }

    public void exitGame()
    {
        NativeBridge.Instance.ExitGame();
    }

    public void androidToast(string msg)
    {
        NativeBridge.Instance.ToastShow(msg);
    }

    public void more()
    {
        new AndroidJavaClass(calssl).CallStatic("more");
    }

    public void yizc()
    {
        new AndroidJavaClass(calssl).CallStatic("yizc");
    }

    public void enterVivoGameCenter(Action cb)
    {
        new AndroidJavaClass(calssl).CallStatic("enterVivoGameCenter");
        // The callback runs as soon as the Android call returns, without waiting for any answer
        // from the Android side.
        cb();
    }
}
