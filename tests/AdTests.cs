using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests
{
    [Fact]
    public void OnPcTheVideoOpensTheDebugPanelWhoseCompleteButtonGivesTheReward()
    {
        Play.Start();
        Play.Send("Demo", "showVideo");
        Play.Send("Canvas/AdDebugPanel(Clone)", "OnButtonClick", "onVideoPlayComplete");

        Assert.Equal(1, PlayerPrefs.GetInt("gooditme"));
        Assert.Equal("1", Play.Get<Demo>("Demo").goodnum.text);
        Assert.Null(GameObject.Find("Canvas/AdDebugPanel(Clone)"));
    }

    [Fact]
    public void OnAndroidTheBridgeCallsTheAndroidSide()
    {
        // beforeBuild sets the platform before Program.Build makes the scene.
        Play.Start(beforeBuild: () => Application.platform = RuntimePlatform.Android);
        UIManager.instance.ShowToast("你好", true);
        Play.Send("Demo", "showVideo");

        // Count clears the log, so each later check sees only newer lines.
        Assert.Equal(1, Play.Count("currentActivity.toastShow(你好, 1)"));
        Assert.Null(GameObject.Find("Canvas/AdDebugPanel(Clone)"));
        Play.Send("Demo", "exitgame");
        Assert.Equal(1, Play.Count("currentActivity.exitGame()"));
        NativeBridge.Instance.startLevel("3");
        Assert.Equal(1, Play.Count("UMGameAgent.startLevel(3)"));
    }

    [Fact]
    public void TheDebugPanelsFailButtonCallsTheFailCallbackAndEveryAdOpensThePanel()
    {
        Play.Start();
        bool failed = false;
        NativeBridge.Instance.ShowInsertAd(null, () => failed = true);
        Play.Send("Canvas/AdDebugPanel(Clone)", "OnButtonClick", "onAdFailed");
        Assert.True(failed);
        Assert.Null(GameObject.Find("Canvas/AdDebugPanel(Clone)"));

        Play.Send("Demo", "showInsert");
        Play.Send("Canvas/AdDebugPanel(Clone)", "OnButtonClick", "onAdShow");
        Assert.Null(GameObject.Find("Canvas/AdDebugPanel(Clone)"));
        Play.Send("Demo", "showBanner");
        Assert.NotNull(GameObject.Find("Canvas/AdDebugPanel(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("gooditme"));
    }
}
