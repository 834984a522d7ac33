/*
 * Tests start-up and quitting: the menu scene is expected to make one GameManager and load the
 * knapsack config, and the back key is expected to quit and store the quit time.
 */
using System.IO;
using KnapsackModule;
using UnityEngine;
using Xunit;

// The stand-in engine is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
    [Fact]
    public void MenuSceneBootsOneGameManagerThatLoadsTheConfig()
    {
        string dir = Play.Start();
        new GameObject("MenuScene", typeof(MenuScene));
        Host.Frame();

        Assert.Single(PropData.KnapsackJsonData);
        Assert.Equal(40, PropData.KnapsackJsonData[0].maxRow);
        Assert.True(File.Exists(Path.Combine(dir, "Json.json")));
        var gm = GameObject.Find("GameManager");
        Assert.Same(GameManager.instance.gameObject, gm);
        // Destroy takes effect at the end of a frame, so one frame runs before Find is checked.
        Object.Destroy(gm);
        Host.Frame();
        Assert.Null(GameObject.Find("GameManager"));
    }

    [Fact]
    public void BackKeyQuitsAndDdolSavesTheQuitTime()
    {
        Play.Start();
        Host.Frame();
        Assert.False(Host.quit);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.quit);
        Assert.NotEqual("", PlayerPrefs.GetString("SetTime"));
    }
}
