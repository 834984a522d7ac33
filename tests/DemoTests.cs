/*
 * Checks the Demo scene: its label shows the stored count, its menu turns on and off on a timer,
 * and its buttons print the SDK calls.
 */
using System;
using UnityEngine;
using Xunit;

public class DemoTests
{
    [Fact]
    public void DemoShowsTheStoredCountTogglesItsMenuAndCallsTheSdk()
    {
        string dir = Play.Start();
        PlayerPrefs.SetInt("gooditme", 5);
        Play.Start(dir);
        Assert.Equal("5", Play.Get<Demo>("Demo").goodnum.text);

        // Expected timeline: the menu is shown at 1.9 s, hidden at 2.1 s, and shown again at 4.1
        // s.
        Host.Wait(1.9f);
        Assert.NotNull(GameObject.Find("Demo/menu"));
        Host.Wait(0.2f);
        Assert.Null(GameObject.Find("Demo/menu"));
        Host.Wait(2);
        Assert.NotNull(GameObject.Find("Demo/menu"));

        Play.Send("Demo", "enterGameCenter");
        Assert.Equal(1, Play.Count("org.game.example.Sdk.enterVivoGameCenter()" + Environment.NewLine + "获得奖励"));
        Play.Send("Demo", "more");
        Assert.Equal(1, Play.Count("org.game.example.Sdk.more()"));
        Play.Send("Demo", "yszc");
        Assert.Equal(1, Play.Count("org.game.example.Sdk.yizc()"));
    }
}
