/*
 * Scene script that shows a saved item count and sends its buttons to ADManager and PayManager. A
 * rewarded video, or an order reported through PayManager's order callback with id 2, adds one to
 * the gooditme count in PlayerPrefs and refreshes the label. The menu is hidden after two seconds
 * and shown again after four.
 */
using UnityEngine;
using UnityEngine.UI;

public class Demo : MonoBehaviour {
    public Text goodnum;
    public GameObject menu;
    private void Awake() {
        goodnum.text = PlayerPrefs.GetInt("gooditme") + "";
    }
    // Start is called before the first frame update
    void Start() {
        // Start runs after every Awake in the scene, so PayManager._instance is set by now when
        // both are in the same scene. An order replayed in PayManager's Awake is handed to
        // orderSuccess at once.
        PayManager._instance.register_ordercb(orderSuccess);
        // Invoke looks the methods up by name, so renaming hide or show stops these timers.
        Invoke("hide", 2);
        Invoke("show", 4);
    }

    void hide() {
        menu.SetActive(false);
    }
    void show() {
        menu.SetActive(true);
    }

    public void showInsert() {
        ADManager._instance.showInsert();
    }
    public void showVideo() {
        ADManager._instance.showVideo(() => {
            print("这里写获得奖励的方法");
            orderSuccess(2);
        });
    }
    public void showBanner() {
        ADManager._instance.showBanner();
    }

    public void pay(int id) {
        PayManager._instance.pay(id, 2, "add", () => {
            print("这里写获得奖励的方法");
            PlayerPrefs.SetInt("gooditme", PlayerPrefs.GetInt("gooditme") + 1);
            goodnum.text = PlayerPrefs.GetInt("gooditme") + "";
        });
    }

    //统一的回调，按ID进行区分
    public void orderSuccess(int id) {
        // Only id 2 changes the count here; id 0 is handled inside PayManager and other ids are
        // ignored.
        if (id == 2) {
            PlayerPrefs.SetInt("gooditme", PlayerPrefs.GetInt("gooditme") + 1);
            goodnum.text = PlayerPrefs.GetInt("gooditme") + "";
        }
    }

    public void more() {
        ADManager._instance.more();
    }
    public void yszc() {
        ADManager._instance.yizc();
    }
    public void exitgame() {
        ADManager._instance.exitGame();
    }
    public void enterGameCenter() {
        ADManager._instance.enterVivoGameCenter(() => { print("获得奖励"); });
    }
}
