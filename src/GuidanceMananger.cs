/*
 * Drives a tutorial overlay whose material receives a centre and a radius around a target Image,
 * with a hint text placed beside it. Awake shows the first step from guideTarget and guideString,
 * and each later ShowNextGuide() call shows the next step; after the last step the panel hides
 * itself. ShowCircleGuide works out the target's centre and half-diagonal in canvas space and
 * starts _currentRadius at the farthest canvas corner. Update then eases it toward _radius. The
 * hint text and GuidanceEventPenetrate.canTouch are enabled only after twice _shrinkTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
public class GuidanceMananger : MonoBehaviour
{
    public static GuidanceMananger instance;
    public Text guideText;
    public Image Target;

    private Vector4 _center;
    private float _radius;
    private Vector3[] _corners = new Vector3[4];
    private float _shrinkTime = 0.5f;
    private Material _material;
    private float _currentRadius;
    private Canvas canvas;
    private GuidanceEventPenetrate _eventPenetrate;

    public int currentStep;
    public Image[] guideTarget;
    public string[] guideString;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        // Needs an object named Canvas with a Canvas component; its RectTransform is the space
        // every position below is converted into.
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        _eventPenetrate = transform.GetComponent<GuidanceEventPenetrate>();
        currentStep = 0;
        // Awake already shows step 0 and advances currentStep to 1, so guideTarget and guideString
        // must be assigned before this object wakes.
        ShowNextGuide();
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// Treats the world point as a screen point with no camera, as on a Screen Space Overlay canvas
    /// where UI world corners are in screen pixels.
    /// </summary>
    Vector2 WorldToCanvasPos(Canvas canvas, Vector3 world)
    {
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, world, null, out var pos);
        return pos;
    }

    /// <summary>
    /// 添加下一步引导信息
    /// </summary>
    public void ShowNextGuide()
    {
        // The text is hidden at the end of the frame on every call and only comes back through
        // ShowTextTime, which ShowCircleGuide starts.
        StartCoroutine(HideText());
        // guideString must be at least as long as guideTarget, since both are indexed by
        // currentStep.
        if (currentStep >= guideTarget.Length)
        {
            StartCoroutine(HideGuide());
            _eventPenetrate.SetTargetImage(null, false);
            return;
        }

        if (_eventPenetrate != null)
        {
            _eventPenetrate.SetTargetImage(guideTarget[currentStep], true);
        }

        ShowCircleGuide(guideTarget[currentStep], guideString[currentStep]);

        currentStep++;
    }

    /// <summary>
    /// 添加下一步引导信息
    /// </summary>
    public void ShowNextGuide(Image target, string guideString)
    {
        // Shows a one-off guide for any target without reading or changing currentStep, and passes
        // false to SetTargetImage where the stepped overload passes true.
        if (_eventPenetrate != null)
        {
            _eventPenetrate.SetTargetImage(target, false);
        }
        transform.SetAsLastSibling();//设置当前节点在Brother节点中的最上层
        transform.gameObject.SetActive(true);

        ShowCircleGuide(target, guideString);
    }

    /// <summary>
    /// 关闭引导面板
    /// </summary>
    public void HideGuidePanel()
    {
        StartCoroutine(HideGuide());
        _eventPenetrate.SetTargetImage(null, false);
    }



    /// <summary>
    /// gui显示
    /// </summary>
    /// <param name="target"></param>
    /// <param name="guideString"></param>
    void ShowCircleGuide(Image target, string guideString)
    {
        // With a null target, _corners keeps its previous points, which after any earlier call are
        // the canvas corners.
        if (target)
        {
            target.rectTransform.GetWorldCorners(_corners);
        }
        // Half the diagonal from bottom-left (corner 0) to top-right (corner 2) in canvas units,
        // so a 100×100 target gives a radius of about 70.7.
        _radius = Vector2.Distance(WorldToCanvasPos(canvas, _corners[0]), WorldToCanvasPos(canvas, _corners[2])) / 2;// 获取半径

        // Corner 3 is bottom-right and corner 1 top-left, so these give the rectangle's centre in
        // world space.
        float center_x = _corners[0].x + (_corners[3].x - _corners[0].x) / 2;//中心点x
        float center_y = _corners[0].y + (_corners[1].y - _corners[0].y) / 2;//中心点y
        Vector2 center = WorldToCanvasPos(canvas, new Vector3(center_x, center_y, 0));
        int flag_x; //文字偏移正负
        if (center.x < 0)
            flag_x = -1;
        else
            flag_x = 1;
        int flag_y;
        if (center.y < 0)
            flag_y = -1;
        else
            flag_y = 1;

        _center = new Vector4(center.x, center.y, 0, 0);

        // When Target's localPosition and anchoredPosition differ, the centre moves toward the
        // middle by half of (Screen.width − 1920), using integer division: at 2400 wide with a
        // centre on the right, x drops by 240.
        if(Target.GetComponent<RectTransform>().localPosition.x != Target.GetComponent<RectTransform>().anchoredPosition.x)
        {
            _center.x -= (Screen.width - 1920) / 2 * flag_x;
        }
        if (Target.GetComponent<RectTransform>().localPosition.y != Target.GetComponent<RectTransform>().anchoredPosition.y)
        {
            // Uses the height the screen would have when scaled to a 1920 reference width: at
            // 2400×1200 that is 960, so y moves 120 toward the middle.
            _center.y -= (Screen.height - Screen.height / (Screen.width / 1920f)) / 2 * flag_y;
        }
        _material = GetComponent<Image>().material;
        _material.SetVector("_Center", _center);

        RectTransform rectTransform = canvas.transform as RectTransform;
        if (rectTransform != null)
        {
            rectTransform.GetWorldCorners(_corners);
            foreach (Vector3 c in _corners)
            {
                // _currentRadius becomes the larger of its previous value and the distance from
                // the unadjusted centre to the farthest canvas corner, so each step starts wide
                // and Update shrinks it.
                _currentRadius = Mathf.Max(Vector3.Distance(WorldToCanvasPos(canvas, c), center), _currentRadius);
            }
        }

        _material.SetFloat("_Slider", _currentRadius);

        guideText.text = guideString;

        FixTextPos(new Vector2(_center.x, _center.y));

        StartCoroutine(ShowTextTime());
    }

    void FixTextPos(Vector2 pos)
    {
        // Offsets the text by one radius plus half its own height: above the circle for a target
        // in the lower half, below it for one in the upper half.
        if (pos.y < 0)
        {
            pos.y += _radius + guideText.GetComponent<RectTransform>().rect.height / 2;
        }
        else
        {
            pos.y -= _radius + guideText.GetComponent<RectTransform>().rect.height / 2;
        }
        guideText.transform.localPosition = pos;
    }


    void Update()
    {
        // SmoothDamp brings _currentRadius to _radius in roughly _shrinkTime seconds; the material
        // is written only when the value actually changed.
        float radius = Mathf.SmoothDamp(_currentRadius, _radius, ref _shrinkVelocity, _shrinkTime);

        if (!Mathf.Approximately(radius, _currentRadius))
        {
            _currentRadius = radius;
            _material.SetFloat("_Slider", _currentRadius);
        }
    }
    IEnumerator HideText()
    {
        yield return new WaitForEndOfFrame();
        guideText.gameObject.SetActive(false);
    }
    IEnumerator HideGuide()
    {
        yield return new WaitForEndOfFrame();
        transform.gameObject.SetActive(false);
    }

    IEnumerator ShowTextTime()
    {
        // With _shrinkTime 0.5, the hint and touches come back after 1 second, once the radius has
        // nearly settled.
        yield return new WaitForSeconds(_shrinkTime * 2);
        _eventPenetrate.canTouch = true;
        guideText.gameObject.SetActive(true);
    }

    /// <summary>
    /// Holds SmoothDamp's speed between frames, so it must stay a field rather than a local.
    /// </summary>
    float _shrinkVelocity;
}
