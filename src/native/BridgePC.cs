/*
 * Desktop implementation of IBridge that logs each call to the Unity console and returns fixed
 * values for the queries. Each of the three ad methods also opens a debug panel through
 * ShowAdDebug before logging.
 */
namespace native
{
	using UnityEngine;

	public class BridgePC : IBridge {
		public void exitGame() {
			Debug.Log("exitGame");
		}

		public int getAderStrategy() {
			return 0;
		}

		public string getGameVersion() {
			return "0.0.0";
		}

		public string getPackageName() {
			return "org.game.test";
		}

		public string getUMChannel() {
			return "Demo";
		}

		public string getUMKey() {
			return "00000000";
		}

		public void showBannerAd() {
			ShowAdDebug();
			Debug.Log("PC showBannerAd");
		}

		public void showInsertAd() {
			ShowAdDebug();
			Debug.Log("PC showInsertAd");
		}

		public void showVideoAd() {
			ShowAdDebug();
			Debug.Log("PC showVideo");
		}

		public void toastShow(string a_Str, bool a_IsLongTime=false)
        {
			Debug.LogFormat("{0},{1}", a_Str, a_IsLongTime);
		}

		public void startLevel(string a_Level) {
			Debug.Log("startLevel() " + a_Level);
		}

		public void finishLevel(string a_Level) {
			Debug.Log("finishLevel() " + a_Level);
		}

		public void failLevel(string a_Level) {
			Debug.Log("failLevel() " + a_Level);
		}

		#region 显示一个假的广告界面、播放按钮、播放进度、广告描述
		/// <summary>
		/// Loads the UI/AdDebugPanel prefab from Resources and parents the copy to the object named
		/// Canvas; a missing prefab or Canvas makes this throw.
		/// </summary>
		public void ShowAdDebug()
		{
			Object.Instantiate(Resources.Load("UI/AdDebugPanel") as GameObject, GameObject.Find("Canvas").transform);
		}
		#endregion
	}

}
