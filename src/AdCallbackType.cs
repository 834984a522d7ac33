/// <summary>
/// 广告回调的状态类型
/// </summary>
public enum AdCallbackType
{
    /// <summary>
    /// Declaration order fixes the int values, so OnAdShow is 0 and OnAdClose is 5.
    /// </summary>
    OnAdShow,
    OnAdFailed,
    OnAdReady,
    OnAdClick,
    OnVideoPlayComplete,
    OnAdClose
}
