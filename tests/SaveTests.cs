/*
 * Tests the save data: a first start writes defaults to Json.json in the save folder, a restart
 * reads them back, and the player's values stay in range and send an update event.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void FirstRunWritesTheDefaultsAndALaterStartLoadsTheSave()
    {
        string dir = Play.Start();
        Assert.Equal("default1.0.0", PlayerPrefs.GetString("saveVersion"));
        Assert.Contains("\"gold\":0", File.ReadAllText(Path.Combine(dir, "Json.json")));
        Play.Send("GameManager", "UpdateGold", 7);

        Play.Start(dir);
        Assert.Equal(7, DataManager.instance.saveData.gold);
        // Spending 8 with only 7 held is refused: gold stays at 7, and the shortage toast prints
        // once.
        Play.Send("GameManager", "UpdateGold", -8);
        Assert.Equal(7, DataManager.instance.saveData.gold);
        Assert.Equal(1, Play.Count("金币不足！"));
    }

    [Fact]
    public void PlayerPropertiesClampToTheirRangeSaveAndDispatch()
    {
        int dispatched = 0;
        EventListener.AddListener(PathData.Event_UpdatePlayerProperty, args => dispatched++);
        string dir = Play.Start();
        var data = DataManager.instance;
        data.UpdateFoodFull(10);
        Assert.Equal(100, data.saveData.foodFullValue);
        data.UpdateFoodFull(-150);
        data.UpdateMoisture(-30);
        data.UpdatePlayerHp(20);
        Assert.Equal(4, dispatched);

        Play.Start(dir);
        // Food at 100 after -150 clamps to 0, and hp is expected at 100 after +20.
        Assert.Equal(0, DataManager.instance.saveData.foodFullValue);
        Assert.Equal(70, DataManager.instance.saveData.moistureValue);
        Assert.Equal(100, DataManager.instance.saveData.hpValue);
    }
}
