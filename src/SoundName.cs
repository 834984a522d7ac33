/// <summary>
/// String keys for SoundManager's clip lookup; each value must equal an assigned AudioClip's name
/// exactly, or the dictionary indexer throws KeyNotFoundException.
/// </summary>
public class SoundName
{
    public static string music_gameScene = "music_gameScene";
    public static string button = "button";
    public static string atk_fist = "atk_fist";
    public static string atk_pistol = "atk_pistol";
    public static string award = "award";
    public static string get = "get";
    public static string playerDie = "playerDie";
    public static string playerHit_1 = "playerHit_1";
    public static string run = "run";
    public static string shotgun = "shotgun";
}
