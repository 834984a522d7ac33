/*
 * Owns the game's single SaveData and writes it through JsonMangaer after every change. Awake
 * compares the version stored in PlayerPrefs with saveVersion. A match loads the saved file;
 * anything else records the version and writes the default SaveData, replacing any existing save.
 * The Update methods change gold or clamp a player stat, save, and for stats dispatch
 * Event_UpdatePlayerProperty so listeners can refresh.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    public static DataManager instance;

    public SaveData saveData = new SaveData();
    public string saveVersion = "default1.0.0";

    private DataManager() { }
    private void Awake()
    {
        // Reassigned in Awake, which runs after Inspector values are deserialized, so the value in
        // code always wins over one set in the Inspector.
        saveVersion = "default1.0.0";
        // Only the first DataManager becomes instance, but any later one still runs the load or
        // save below on its own saveData.
        if (instance == null)
        {
            instance = this;
        }

        // PlayerPrefs.GetString returns an empty string for a missing key, so a first launch takes
        // the else branch and writes defaults.
        if (PlayerPrefs.GetString("saveVersion") == saveVersion)
        {
            Debug.Log("数据版本：" + PlayerPrefs.GetString("saveVersion") + ":" + saveVersion);
            LoadGameData();
        }
        else
        {
            #region 正式环境添加数据版本，一旦发布，下次更新数据不能发生变化，不然会覆盖玩家数据
            Debug.Log("首次加载，初始化数据 本次数数据版本：" + saveVersion);
            PlayerPrefs.SetString("saveVersion", saveVersion);
            SaveGameData();
            #endregion
        }
    }

    public void SaveGameData()
    {
        JsonMangaer.SaveJson<SaveData>(ref saveData);
    }

    public void LoadGameData()
    {
        JsonMangaer.LoadJsonData<SaveData>(ref saveData);
    }

    /// <summary>
    /// 更新金币
    /// </summary>
    /// <param name="count"></param>
    public void UpdateGold(int count)
    {
        // A spend that would go below zero is refused with a toast, not clamped: with gold 30,
        // count -50 leaves gold at 30 and nothing is saved.
        if (saveData.gold + count < 0)
        {
            UIManager.instance.ShowToast("金币不足！", true);
            return;
        }
        saveData.gold += count;
        SaveGameData();
    }

    /// <summary>
    /// 更新玩家饱食度属性
    /// </summary>
    /// <param name="value"></param>
    public void UpdateFoodFull(int value)
    {
        // Clamps to 0..maxFoodFullValue: at 90 of 100, adding 25 gives 100 and adding -120 gives
        // 0.
        if(saveData.foodFullValue + value < 0)
        {
            saveData.foodFullValue = 0;
        }
        else if(saveData.foodFullValue + value > saveData.maxFoodFullValue)
        {
            saveData.foodFullValue = saveData.maxFoodFullValue;
        }
        else
        {
            saveData.foodFullValue += value;
        }
        
        EventListener.Dispatch(PathData.Event_UpdatePlayerProperty);
        SaveGameData();
    }

    /// <summary>
    /// 更新玩家湿润度属性
    /// </summary>
    /// <param name="value"></param>
    public void UpdateMoisture(int value)
    {
        // Same clamp, to 0..maxMoistureValue.
        if (saveData.moistureValue + value < 0)
        {
            saveData.moistureValue = 0;
        }
        else if(saveData.moistureValue + value > saveData.maxMoistureValue)
        {
            saveData.moistureValue = saveData.maxMoistureValue;
        }
        else
        {
            saveData.moistureValue += value;
        }
        
        EventListener.Dispatch(PathData.Event_UpdatePlayerProperty);
        SaveGameData();
    }

    /// <summary>
    /// 更新玩家血量属性
    /// </summary>
    /// <param name="value"></param>
    public void UpdatePlayerHp(int value)
    {
        // Same clamp to 0..maxHpValue; unlike the two methods above, this one saves before it
        // dispatches.
        if (saveData.hpValue + value < 0)
        {
            saveData.hpValue = 0;
        }
        else if(saveData.hpValue + value > saveData.maxHpValue)
        {
            saveData.hpValue = saveData.maxHpValue;
        }
        else
        {
            saveData.hpValue += value;
        }
        SaveGameData();
        EventListener.Dispatch(PathData.Event_UpdatePlayerProperty);
    }
}
