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
        Play.Start(beforeBuild: () => Application.platform = RuntimePlatform.Android);
        UIManager.instance.ShowToast("你好", true);
        Play.Send("Demo", "showVideo");

        Assert.Equal(1, Play.Count("currentActivity.toastShow(你好, 1)"));
        Assert.Null(GameObject.Find("Canvas/AdDebugPanel(Clone)"));
    }
}
