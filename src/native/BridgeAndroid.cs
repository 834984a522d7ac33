/*
 * Android implementation of IBridge that calls into Java through Unity's JNI helper classes. The
 * constructor caches the current activity from com.unity3d.player.UnityPlayer and the UMGameAgent
 * class. Activity-based methods call Java methods by name on that object and fall back to fixed
 * values or an error log when it is null. The level methods call static methods on UMGameAgent,
 * and the three ad methods have empty bodies.
 */
namespace native
{
    using UnityEngine;

    public class BridgeAndroid : IBridge {
        private const string UNITY_CLASS_NAME = "com.unity3d.player.UnityPlayer";
        private const string UNITY_OBJECT_NAME = "currentActivity";
        private const string UMENG_GAME_CLASS = "com.umeng.analytics.game.UMGameAgent";

        private AndroidJavaObject activity;
        private AndroidJavaClass umengGameClass;

        public BridgeAndroid()
        {
            AndroidJavaClass unityPlayer =new AndroidJavaClass(UNITY_CLASS_NAME);
            if (unityPlayer == null)
            {
                Debug.LogError("-------misatra---------Can't found android class: com.unity3d.player.UnityPlayer");
                return;
            }

            // currentActivity is the running Unity activity; every activity-based method below
            // goes through this reference.
            activity = unityPlayer.GetStatic<AndroidJavaObject>(UNITY_OBJECT_NAME);
            if (activity == null)
            {
                Debug.LogError("---------misatra---------Can't found android static object: currentActivity");
            }

            umengGameClass = new AndroidJavaClass(UMENG_GAME_CLASS);

            if (umengGameClass == null)
            {
                Debug.LogError("---------misatra---------Can't found android class: com.umeng.analytics.game.UMGameAgent");
            }
        }

        public int getAderStrategy()
        {
            if (activity!=null)
            {
                // The Java method is matched by its exact string, spelling included, so this text
                // must equal the activity's method name.
                return activity.Call<int>("getAdverStratety");
            }
            return 0;
        }
        
        public string getGameVersion()
        {
            // Fixed text; the version is not read from the device.
            return "0.0.0";
        }
        
        public string getPackageName()
        {
            if (activity != null)
            {
                return activity.Call<string>("getPackageName");
            }
            // Without an activity, the string queries return constants and getAderStrategy returns
            // 0.
            return "org.game.example";
        }

        public string getUMKey()
        {
            if (activity!=null)
            {
                return activity.Call<string>("getUMKey");
            }
            return "000000000";
        }

        public string getUMChannel()
        {
            if (activity!=null)
            {
                return activity.Call<string>("getUMChannel");
            }
            return "DEMO";
        }

        public void showBannerAd()
        {
        }

        public void showInsertAd()
        {
        }

        public void showVideoAd()
        {
        }

        public void toastShow(string a_Str, bool a_IsLongTime=false)
        {
            if (activity!=null)
            {
                // Java receives the duration flag as an int: 1 when a_IsLongTime is true, 0
                // otherwise.
                activity.Call("toastShow", a_Str, (a_IsLongTime?1:0));
            }
            else
            {
                Debug.LogError("In BridgeAndroid, activity is null...........");
            }
        }

        public void exitGame()
        {
            if (activity!=null)
            {
                activity.Call("exitGame");
            }
            else
            {
                Debug.LogError("In BridgeAndroid, activity is null...........");
            }

        }

        public void startLevel(string a_Level)
        {
            // Level events are static calls on the cached UMGameAgent class and do not use the
            // activity.
            umengGameClass.CallStatic("startLevel", a_Level);
        }

        public void finishLevel(string a_Level)
        {
            umengGameClass.CallStatic("finishLevel", a_Level);
        }

        public void failLevel(string a_Level)
        {
            umengGameClass.CallStatic("failLevel", a_Level);
        }
    }

}
