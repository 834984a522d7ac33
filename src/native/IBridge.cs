/*
 * Platform contract for ads, toasts, package, version and key queries, exit and level events,
 * implemented by BridgeAndroid, BridgeIOS and BridgePC.
 */
namespace native
{
    public interface IBridge {
        void showInsertAd();
        void showBannerAd();
        void showVideoAd();
        void toastShow(string a_Str, bool a_IsLongTime = false);

        int getAderStrategy();
        string getGameVersion();
        string getUMKey();

        string getUMChannel();
        string getPackageName();
        void exitGame();
        void startLevel(string a_Level);
        void finishLevel(string a_Level);
        void failLevel(string a_Level);
    }
}
