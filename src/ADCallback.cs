/*
 * Declares four integer-id callbacks for video events: completion, failure, close and show.
 */
using DG.Tweening;
using UnityEngine;
using ad;
using native;
/// <summary>
/// 激励视频的回调，根据不同的ID类型进行区分判断处理
/// </summary>
public interface ADCallback
{
    void onVideoComplete(int id);
    void onVideoFailed(int id);
    void onVideoClose(int id);
    void onVideoShow(int id);
}
