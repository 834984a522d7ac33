using UnityEngine;

/// <summary>
/// The whole object is written to and read from the local JSON save.
/// </summary>
[System.Serializable]
public class SaveData
{
    public bool isPlayMusic = true;     //是否播放音乐
    public bool isPlaySound = true;     //是否播放音效
    public bool isVibrate = true;       //是否震动
    public bool isShowShadow = true;    //是否显示阴影

    public int signinDay;         //已经签到天数
    public bool isSignin;         //当天是否签到
    public string lateDay = "";     //上一次签到日期

    public int gold;        //金币数量
    public int maxHpValue = 100; //玩家血量
    public int maxFoodFullValue = 100;   //玩家饱食度
    public int maxMoistureValue = 100;   //玩家湿润度

    /// <summary>
    /// DataManager keeps each current value between 0 and its max.
    /// </summary>
    public int hpValue = 90; //玩家血量
    public int foodFullValue = 100;   //玩家饱食度
    public int moistureValue = 100;   //玩家湿润度

    public int saveKnapsackSoleID; //背包唯一id记录值
}
