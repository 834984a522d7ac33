/*
 * Unity asks IsRaycastLocationValid for each pointer position, so the guide overlay catches every
 * click. A click inside the target image passes through only after SetTargetImage gave a target
 * with penetrate on and canTouch was set true.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 引导遮罩的点击过滤：可点击且穿透时，目标区域内的点击穿过遮罩
/// </summary>
public class GuidanceEventPenetrate : MonoBehaviour, ICanvasRaycastFilter
{
    public bool canTouch;
    private Image _targetImage;
    private bool _isPenetrate;

    public void SetTargetImage(Image target, bool penetrate)
    {
        _targetImage = target;
        _isPenetrate = penetrate;
        // Setting a target closes the hole again until canTouch is set true.
        canTouch = false;
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        if (!canTouch || !_isPenetrate || _targetImage == null)
        {
            return true;
        }
        return !RectTransformUtility.RectangleContainsScreenPoint(_targetImage.rectTransform, sp, eventCamera);
    }
}
