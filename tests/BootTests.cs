using System;
using System.IO;
using KnapsackModule;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
    [Fact]
    public void MenuSceneBootsOneGameManagerThatLoadsTheConfig()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        Host.Reset(dir);
        var prefab = new GameObject("GameManager", typeof(AudioSource));
        prefab.SetActive(false);
        foreach (var t in new[] { typeof(GameManager), typeof(NativeBridge), typeof(DataManager), typeof(SoundManager), typeof(UIManager) })
            prefab.AddComponent(t);
        prefab.GetComponent<SoundManager>().audioClipArr = new[] { new AudioClip(SoundName.button) };
        Host.AddAsset("GameManager", prefab);
        prefab.SetActive(true);

        new GameObject("MenuScene", typeof(MenuScene));
        new GameObject("MenuScene", typeof(MenuScene));
        Host.Frame();

        Assert.Single(PropData.KnapsackJsonData);
        Assert.Equal(40, PropData.KnapsackJsonData[0].maxRow);
        Assert.True(File.Exists(Path.Combine(dir, "Json.json")));
        var gm = GameObject.Find("GameManager");
        Assert.Same(GameManager.instance.gameObject, gm);
        UnityEngine.Object.Destroy(gm);
        Host.Frame();
        Assert.Null(GameObject.Find("GameManager"));
    }
}
