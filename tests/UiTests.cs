/*
 * Checks the guidance overlay, the timing of the panel's open and close animations, and
 * EmptyImage's mesh. The guidance test follows the overlay's raycast filter, hint text and
 * "_Slider" material value as ShowNextGuide steps through the targets. The overlay object is gone
 * after the last step and again after HideGuidePanel.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    [Fact]
    public void TutorialStepsThroughItsTargetsAndHidesAfterTheLast()
    {
        Play.Start();
        var guide = GuidanceMananger.instance;
        var filter = Play.Get<GuidanceEventPenetrate>("Canvas/Guidance");
        var slider = Play.Get<Image>("Canvas/Guidance").material;
        Vector2 inFirst = new Vector2(560, 740), inSecond = new Vector2(1360, 340);
        Assert.False(guide.guideText.gameObject.activeSelf);
        // Before the first step, the filter accepts raycasts at the first target.
        Assert.True(filter.IsRaycastLocationValid(inFirst, null));
        // "_Slider" starts above 1000 and narrows to about 111.8 after three seconds in total.
        Assert.True(slider.GetFloat("_Slider") > 1000);

        Host.Wait(1);
        Assert.Equal("第一步：点这里", guide.guideText.text);
        Assert.True(guide.guideText.gameObject.activeSelf);
        // With the first step shown, raycasts at the first target no longer hit the overlay but
        // those at the second target still do.
        Assert.False(filter.IsRaycastLocationValid(inFirst, null));
        Assert.True(filter.IsRaycastLocationValid(inSecond, null));
        Host.Wait(2);
        Assert.Equal(111.8f, slider.GetFloat("_Slider"), 0.5f);

        Play.Send("Canvas/Guidance", "ShowNextGuide");
        Assert.False(guide.guideText.gameObject.activeSelf);
        Host.Wait(1);
        // After the next step, the second target stops taking raycasts too.
        Assert.False(filter.IsRaycastLocationValid(inSecond, null));
        Play.Send("Canvas/Guidance", "ShowNextGuide");
        Assert.Null(GameObject.Find("Canvas/Guidance"));

        // Calling it directly with a target and a text brings the overlay back showing that text.
        guide.ShowNextGuide(guide.guideTarget[0], "再点一次");
        Host.Wait(1);
        Assert.Equal("再点一次", guide.guideText.text);
        Assert.True(filter.IsRaycastLocationValid(inFirst, null));
        guide.HideGuidePanel();
        // One frame passes before the object is checked, so the hide has taken effect by then.
        Host.Frame();
        Assert.Null(GameObject.Find("Canvas/Guidance"));
    }

    [Fact]
    public void PanelAnimationCallsBackAfterTheScaleInAndHidesAfterTheClose()
    {
        Play.Start();
        var panel = Play.Get<UI_Ctrl>("Canvas/Panel");
        var background = panel.GetComponent<Image>();
        var content = Play.Get<Image>("Canvas/Panel/ScaleImg");
        bool called = false;
        panel.Hide();
        // The panel is active as soon as the call returns, and the callback fires between 0.2 and
        // 0.35 seconds, once the content scale reaches 1.
        panel.PlayUIStartAnim(background, content, () => called = true);
        Assert.True(panel.gameObject.activeSelf);
        Host.Wait(0.2f);
        Assert.False(called);
        Host.Wait(0.15f);
        Assert.True(called);
        Assert.Equal(1f, content.transform.localScale.x);

        panel.PlayUICloseAnim(background, content);
        Host.Wait(0.25f);
        // The panel stays active through 0.25 seconds of closing and is inactive by 0.35 seconds.
        Assert.True(panel.gameObject.activeSelf);
        Host.Wait(0.1f);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void EmptyImageDrawsNoVerticesWhereAnImageDrawsItsQuad()
    {
        Play.Start();
        var empty = Play.Get<EmptyImage>("Canvas/EmptyImage");
        var image = Play.Get<Image>("Canvas/Panel");
        empty.Rebuild();
        image.Rebuild();
        // EmptyImage builds no vertices, while a plain Image builds its four-vertex quad.
        Assert.Equal(0, empty.vertexCount);
        Assert.Equal(4, image.vertexCount);
    }
}
