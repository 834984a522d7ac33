/*
 * Keeps daily rewarded-video counters and an offline diamond reward across scene loads. On Awake
 * it compares today's yyyyMMdd number with the day saved in PlayerPrefs, then reloads or zeroes
 * the upgrade and diamond counters. On quit it saves the current time as text. GetDateTime later
 * parses that text, turns the elapsed time into offAwardDiamCount and opens the offline reward
 * panel at most once per session through isShowOfflineAward. CloseAudio and ResetAudio pause and
 * resume the audio sources and time scale as a pair.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ad
{
    public class DDOL : MonoBehaviour
    {
        public int lvShowAdNum; //广告显示的次数，到这个次数就不再显示广告
        public int upgradeMaxCount = 3; //升级视频次数
        public int diamondMaxCount = 4; //钻石视频次数
        /// <summary>
        /// Loaded or zeroed by AwardVideoCountReset in Awake and compared against the two max
        /// fields above.
        /// </summary>
        public int upgradeCount ;
        public int diamondCount ;
        public int offAwardDiamCount;
        public bool isReturnMapShowDoubleToast;
        public int doubleDiamCount;
        //离线奖励是否显示，每次进入游戏只显示一次
        public bool isShowOfflineAward = true;

        //调用的实例化
        public static DDOL instance;
        private void Awake()
        {
            // Only the first copy becomes instance, but every copy still resets the counters and
            // survives scene loads.
            if(instance == null)
            {
                instance = this;
            }
            AwardVideoCountReset();
            DontDestroyOnLoad(this);
            print("宽：" + Screen.width + "    高" + Screen.height);
            
        }
        #region 开启关闭声音
        public void CloseAudio()
        {
            if (GameObject.Find("uiAudio") != null)
            {
                GameObject.Find("uiAudio").GetComponent<AudioSource>().enabled = false;
            }
            if (transform.Find("MusicManager") != null)
            {
                transform.Find("MusicManager").GetComponent<AudioSource>().enabled = false;
            }
            // A time scale of 0 stops scaled time and physics until ResetAudio sets it back to 1,
            // so the two calls must be paired.
            Time.timeScale = 0;
        }

        public void ResetAudio()
        {
            if (GameObject.Find("uiAudio") != null)
            {
                GameObject.Find("uiAudio").GetComponent<AudioSource>().enabled = true;
            }
            if (transform.Find("MusicManager") != null)
            {
                transform.Find("MusicManager").GetComponent<AudioSource>().enabled = true;
            }
            Time.timeScale = 1;
        }
        #endregion
        public void ShowAwardToast(string msg,Transform parent)
        {
            // Resources.Load returns null if the UI/Award_toastImg prefab is missing, and
            // Instantiate then throws.
            GameObject toast = Instantiate(Resources.Load("UI/Award_toastImg") as GameObject, parent);
            toast.transform.Find("Text").GetComponent<Text>().text = msg;
            Destroy(toast, 3);
        }

        private void OnApplicationQuit()
        {
            SetDateTime();
           Debug.Log("游戏退出了！！");
        }
        /// <summary>
        /// 拿到当前的时间本地化储存
        /// </summary>
        public void SetDateTime()
        {
            // ToString here and DateTime.Parse in GetDateTime both use the current culture, so the
            // saved text parses back only under a matching culture format.
            PlayerPrefs.SetString("SetTime", System.DateTime.Now.ToString());
            print(PlayerPrefs.GetString("SetTime"));
        }
        /// <summary>
        /// 获得进入游戏的时间
        /// </summary>
        public void GetDateTime()
        {
            if(!isShowOfflineAward)
            return;

            // A missing key reads back as an empty string, so a first launch stores the current
            // time, the elapsed span is near zero, and no reward is given.
            if (PlayerPrefs.GetString("SetTime") == "" || PlayerPrefs.GetString("SetTime") == null)
            {
                SetDateTime();
            }
            System.DateTime currentTime = System.DateTime.Now;
            System.DateTime setTime = System.DateTime.Parse(PlayerPrefs.GetString("SetTime"));
            TimeSpan timeCha = currentTime - setTime;
            // A gap of a day or more pays a flat 60 and skips the hour and minute terms.
            if (timeCha.Days >= 1)
            {
                offAwardDiamCount += 60;
                Debug.Log("Days: " + timeCha.Days);
                ShowOfflineReward();
                return;
            }

            // Hours and Minutes are parts of the span, not totals: for 2 h 35 min, Hours adds 2 ×
            // 6 = 12 and Minutes adds 35 / 10 = 3 by integer division, so offAwardDiamCount grows
            // by 15.
            if (timeCha.Hours >= 1)
            {
                offAwardDiamCount += timeCha.Hours * 6;
                Debug.Log("Hours: " + timeCha.Hours);
            }
            if (timeCha.Minutes <= 60)
            {
                if (timeCha.Minutes >= 10)
                {
                    offAwardDiamCount += timeCha.Minutes / 10;  //1能从10分钟产生的金币兑换为1个钻石
                }
               
                Debug.Log("Minutes: " + timeCha.Minutes);
            }
            // The count is added to, not reset, so it keeps growing across calls until the panel
            // is shown; when nothing is earned, the offline check is switched off for the session.
            if (offAwardDiamCount > 0)
            {
                ShowOfflineReward();
            }
            else
            {
                isShowOfflineAward = false;
            }
        }
        /// <summary>
        /// 显示离线奖励
        /// </summary>
        public void ShowOfflineReward()
        {
            // If ui_map is not in the scene, the flag stays true and a later GetDateTime call
            // tries again.
            if (GameObject.Find("ui_map") != null)
            {
                GameObject.Find("ui_map").transform.Find("OfflineReward_Panel").gameObject.SetActive(true);
                isShowOfflineAward = false;
            }
        }

        /// <summary>
        /// 判断视频次数是否重置
        /// </summary>
        private void AwardVideoCountReset()
        {
            // 记录完整日期，不同月份的同一天也算新的一天
            int today = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
            #region 开启第一天后，重置次数
            // GetInt returns 0 for a missing key, which marks a first launch: the day is recorded
            // and the counters start at zero.
            if (PlayerPrefs.GetInt("lateDay") == 0)
            {
                PlayerPrefs.SetInt("lateDay", today);
                upgradeCount = 0;
                PlayerPrefs.SetInt("upgradeCount", upgradeCount);
                diamondCount = 0;
                PlayerPrefs.SetInt("diamondCount", diamondCount);
                PlayerPrefs.SetInt("InviteComments",1);
            }
            #endregion
            #region 当前时间和上一次玩的时间是同一天吗(是同一天取上一次记录的，否则为0)
            // After the first-launch block the saved day equals today, so a new install reloads
            // the zeros just written. Any other saved day zeroes the counters, sets InviteComments
            // to 1 and stores today.
            if (PlayerPrefs.GetInt("lateDay") == today)
            {
                upgradeCount = PlayerPrefs.GetInt("upgradeCount", 0);
                diamondCount = PlayerPrefs.GetInt("diamondCount", 0);               
            }
            else
            {
                upgradeCount = 0;
                PlayerPrefs.SetInt("upgradeCount", upgradeCount);
                diamondCount = 0;
                PlayerPrefs.SetInt("diamondCount", diamondCount);
                PlayerPrefs.SetInt("InviteComments", 1);

                PlayerPrefs.SetInt("lateDay", today);
            }
            #endregion

        }
        
        
    }
}
