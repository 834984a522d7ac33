 /*
  * iOS implementation of IBridge that never calls native code. The query methods return fixed
  * strings and a fixed strategy number, and exitGame only writes a log line. The ad, toast and
  * level methods have empty bodies.
  */
 namespace native
{
    using UnityEngine;

    public class BridgeIOS : IBridge {
        public void exitGame() {
            Debug.Log("接口-退出游戏！");
        }

        public void failLevel(string a_Level) {
        }

        public void finishLevel(string a_Level) {
        }
        //接入策略
        public int getAderStrategy() {
            return 3;
        }
        //版本号
        public string getGameVersion() {
            return "0.0.0";
        }
       //包名
        public string getPackageName() {
            return "com.misatra.hcryxios";
        }

        public string getUMChannel() {
            return "DEMO";
        }

        public string getUMKey() {
            return "000000000000000000000000";
        }

        public void showBannerAd() {

        }

        public void showInsertAd() {

        }

        public void showVideoAd() {

        }

        public void startLevel(string a_Level) {
        }

        public void toastShow(string a_Str, bool a_IsLongTime = false) {

        }
    }

}
