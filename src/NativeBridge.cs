/*
 * Routes game requests for ads, toasts, quitting and level statistics to a platform-specific
 * IBridge chosen in Awake, and turns native ad events back into game callbacks. Each Show*Ad call
 * stores one success callback and one failure callback in shared fields. The native event methods
 * later invoke them: onAdFailed calls the failure one and onVideoPlayComplete calls the success
 * one. Awake must run before any other member is used, because every call goes through the bridge
 * it creates.
 */
using static EventListener;
using native;
using System.Collections.Generic;
using UnityEngine;

public class NativeBridge : MonoBehaviour
{
    private List<IAdverListener> listeners = new List<IAdverListener>(32);
    public static NativeBridge Instance { get; private set; }

    public int adverStrategy { get; private set; }

    public string gameVersion { get; private set; }

    public string UMAppId { get; private set; }

    public string UMChannel { get; private set; }

    public string packageName { get; private set; }

    private IBridge nativeBridge;

    public EventCallBack succeedCallBack;

    public EventCallBack failCallBack;

    private void Awake()
    {
        // Only the first instance to wake becomes Instance; later instances still build their own
        // bridge but cannot be reached through Instance.
        if (null == Instance)
        {
            Instance = this;
        }
        // Android and iOS players get their native bridges; every other platform, including the
        // editor, falls back to BridgePC.
        if (Application.platform == RuntimePlatform.Android)
        {
            nativeBridge = new BridgeAndroid();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            nativeBridge = new BridgeIOS();
        }
        else
        {
            nativeBridge = new BridgePC();
        }
        // A fixed default of 3; the private setter means nothing outside this class can change it.
        adverStrategy = 3;
        print("策略默认为 3 ："+ adverStrategy);

       
        gameVersion = "0.0.0";

        // These values are read once from the bridge and cached, so later changes on the native
        // side are not picked up.
        UMAppId = nativeBridge.getUMKey();

        UMChannel = nativeBridge.getUMChannel();

        packageName = nativeBridge.getPackageName();


    }

    public void AddListener(IAdverListener a_Listener)
    {
        listeners.Add(a_Listener);
    }

    public void RemoveListener(IAdverListener a_Listener)
    {
        listeners.Remove(a_Listener);
    }

    /// <summary>
    /// 插屏广告
    /// </summary>
    public void ShowInsertAd(EventCallBack succeedCallBack, EventCallBack failCallBack)
    {
        // One callback pair serves every ad type, so a new ad request replaces any pair that an
        // earlier, still-pending request stored.
        this.succeedCallBack = succeedCallBack;
        this.failCallBack = failCallBack;
        nativeBridge.showInsertAd();
    }

    /// <summary>
    /// banner广告
    /// </summary>
    public void ShowBannerAd(EventCallBack succeedCallBack, EventCallBack failCallBack)
    {
        this.succeedCallBack = succeedCallBack;
        this.failCallBack = failCallBack;
        // Banner requests share the same callback fields as the insert and video ads.
        nativeBridge.showBannerAd();

    }

    /// <summary>
    /// video激励
    /// </summary>
    public void ShowVideoAd(EventCallBack succeedCallBack, EventCallBack failCallBack)
    {
        this.succeedCallBack = succeedCallBack;
        this.failCallBack = failCallBack;
        nativeBridge.showVideoAd();

    }

    /// <summary>
    /// 展示Toast
    /// </summary>
    /// <param name="a_Str">Toast提示文本</param>
    /// <param name="a_IsLongTime">是否长时间展示</param>
    public void ToastShow(string a_Str, bool a_IsLongTime = false)
    {
        nativeBridge.toastShow(a_Str, a_IsLongTime);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void ExitGame()
    {
        nativeBridge.exitGame();
    }

    /// <summary>
    /// 统计 开始关卡
    /// </summary>
    public void startLevel(string a_Level)
    {
        nativeBridge.startLevel(a_Level);
    }

    /// <summary>
    /// 统计 完成关卡
    /// </summary>
    public void finishLevel(string a_Level)
    {
        nativeBridge.finishLevel(a_Level);
    }

    /// <summary>
    /// 统计 关卡失败
    /// </summary>
    public void failLevel(string a_Level)
    {
        nativeBridge.failLevel(a_Level);
    }

    #region Native

    /// <summary>
    /// 广告展示回调
    /// </summary>
    public void onAdShow(string a_Json)
    {
        // Methods in this region take a JSON string from the native side; apart from failure and
        // video completion, they only log it.
        Debug.Log(a_Json);
    }

    /// <summary>
    /// 广告展示失败
    /// </summary>
    public void onAdFailed(string a_Json)
    {
        // Callbacks are not cleared after they fire, so a later failure event invokes the same
        // delegate again until another Show call replaces it.
        if (failCallBack != null)
        {
            failCallBack();
        }

    }

    /// <summary>
    /// 广告资源准备就绪，可用于展示
    /// </summary>
    public void onAdReady(string a_Json)
    {
        Debug.Log(a_Json);
    }

    /// <summary>
    /// 广告点击
    /// </summary>
    public void onAdClick(string a_Json)
    {
        Debug.Log(a_Json);
    }

    /// <summary>
    /// 视频广告播放完成
    /// </summary>
    public void onVideoPlayComplete(string a_Json)
    {
        // Success is reported only on video completion, so insert and banner requests never reach
        // succeedCallBack through the events shown here.
        if (succeedCallBack != null)
        {
            succeedCallBack();
        }

        Debug.Log(a_Json);
    }

    /// <summary>
    /// 广告关闭
    /// </summary>
    public void onAdClose(string a_Json)
    {
        Debug.Log(a_Json);
    }

    #endregion
}
