/*
 * Checks DDOL's day-based counters, its offline reward, and its toast and audio switches.
 * Play.Start(dir) restarts in the same save folder, so values set in PlayerPrefs before it are
 * expected to be read back by the next start.
 */
using System;
using ad;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DdolTests
{
    [Fact]
    public void VideoCountsAreKeptTheSameDayAndResetOnANewOne()
    {
        string dir = Play.Start();
        PlayerPrefs.SetInt("upgradeCount", 2);
        Play.Start(dir);
        Assert.Equal(2, DDOL.instance.upgradeCount);

        // Storing yesterday's date in yyyyMMdd form as lateDay makes the next start see a new day
        // and reset the count.
        PlayerPrefs.SetInt("lateDay", int.Parse(DateTime.Now.AddDays(-1).ToString("yyyyMMdd")));
        Play.Start(dir);
        Assert.Equal(0, DDOL.instance.upgradeCount);
        Assert.Equal(0, PlayerPrefs.GetInt("upgradeCount"));
    }

    [Theory]
    [InlineData(0, 2, 30, 15)]
    [InlineData(2, 0, 0, 60)]
    public void AnOfflineGapGivesDiamondsAndOpensTheRewardPanel(int days, int hours, int minutes, int diamonds)
    {
        Play.Start();
        // SetTime holds a past time as DateTime.ToString() text; the cases expect 2 h 30 min
        // offline to give 15 diamonds, and 2 days to give 60.
        PlayerPrefs.SetString("SetTime", (DateTime.Now - new TimeSpan(days, hours, minutes, 0)).ToString());
        Play.Send("DDOL", "GetDateTime");
        Assert.Equal(diamonds, DDOL.instance.offAwardDiamCount);
        Assert.NotNull(GameObject.Find("ui_map/OfflineReward_Panel"));
    }

    [Fact]
    public void TheAwardToastGoesAfterThreeSecondsAndCloseAudioStopsTime()
    {
        Play.Start();
        DDOL.instance.ShowAwardToast("钻石 +15", GameObject.Find("Canvas").transform);
        Assert.Equal("钻石 +15", Play.Get<Text>("Canvas/Award_toastImg(Clone)/Text").text);
        // The toast is expected to last three seconds: present at 2.9 s, gone at 3.1 s.
        Host.Wait(2.9f);
        Assert.NotNull(GameObject.Find("Canvas/Award_toastImg(Clone)"));
        Host.Wait(0.2f);
        Assert.Null(GameObject.Find("Canvas/Award_toastImg(Clone)"));

        Play.Send("DDOL", "CloseAudio");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Play.Get<AudioSource>("uiAudio").enabled);
        Assert.False(Play.Get<AudioSource>("DDOL/MusicManager").enabled);
        Play.Send("DDOL", "ResetAudio");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Get<AudioSource>("uiAudio").enabled);
        Assert.True(Play.Get<AudioSource>("DDOL/MusicManager").enabled);
    }
}
