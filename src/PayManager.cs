/*
 * Runs in-app purchases through a static Java pay method and routes the results back to C#
 * handlers. pay stores the order id in PlayerPrefs and hands off to pay1, which keeps the success
 * callback and sets isPay. A second purchase is refused until paySuccess, payFalse or orderSuccess
 * clears that flag. orderSuccess treats id 0 as the remove-ads purchase, saving pay_noad and
 * hiding every object in noad_bind_object, and passes other ids to the handler set by
 * register_ordercb. A crash flag set by orderCrash makes the next Awake replay the saved order id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class PayManager : MonoBehaviour {

    public static PayManager _instance;

    [HideInInspector]
    public Dictionary<GameObject, int> noad_bind_object = new Dictionary<GameObject, int>();
    public GameObject adbtn;
    public GameObject noadtip;
    private GameObject payobj;
    private System.Action paycallback;
    private System.Action paycallbackfalse;

    private bool isPay;

    private Action<int> register_order_cb;
    private bool hasOrder = false;

    private int hasOrderId;
    private int curid;

    void Awake() {
        print("==Awake==");
        print(_instance);
        // The first copy becomes the shared instance and later copies are destroyed, but the rest
        // of Awake still runs for them.
        if (_instance == null) {
            _instance = this;
        } else {
            Destroy(gameObject);

        }
        DontDestroyOnLoad(gameObject);

        // Replaying through orderSuccess also sets hasOrder, so a handler registered later with
        // register_ordercb gets this id at once.
        if (PlayerPrefs.GetInt("isorderCrash") == 1) {
            PlayerPrefs.SetInt("isorderCrash", 0);
            PayManager._instance.orderSuccess(PlayerPrefs.GetInt("cur_orderid") + "");
        }

    }

    // Start is called before the first frame update

    void Start() {

        int boolpay = PlayerPrefs.GetInt("pay_noad");
        print("===haspaynoad==" + boolpay);
        if (boolpay == 1) {
            _instance.hideRemoveAdBt();
        }
        if (ADManager._instance.isGuoNei) {
            _instance.hideRemoveAdBt();
        }

        // Find returns null for a missing child, so this chain throws unless the object has a
        // Canvas child that holds PayTest.
        _instance.payobj = transform.Find("Canvas").Find("PayTest").gameObject;

        payobj = transform.Find("Canvas").Find("PayTest").gameObject;
    }

    public void showRemoveAdBt() {
        if (PlayerPrefs.GetInt("pay_noad") == 1) {
            _instance.adbtn.SetActive(false);
            return;
        }
        _instance.adbtn.SetActive(true);
    }

    public void hideRemoveAdBt() {
        _instance.adbtn.SetActive(false);
    }



    public void click_showpay() {
        _instance.noadtip.SetActive(true);
    }

    public void click_colsepaytip() {
        _instance.noadtip.SetActive(false);

    }

    public void clickbtn_noad() {
        _instance.pay(0, 2.99f, "Remove advertising", () => {
            print(_instance.adbtn);
            print(_instance.adbtn.activeSelf);
            _instance.adbtn.SetActive(false);
            _instance.noadtip.SetActive(false);
            PlayerPrefs.SetInt("pay_noad", 1);
            _instance.noadSuccess();
        });
    }




    public void pay1(int id, float price, string gooditem, System.Action action1) {
        // While a payment is pending, a new request only shows a toast in the language chosen by
        // isGuoNei and returns, keeping the earlier callback.
        if (_instance.isPay) {
            if (ADManager._instance.isGuoNei) {
                ADManager._instance.androidToast("在支付过程中，如果长时间没有响应，退出游戏，重新进入查看支付是否成功");
            } else {
                ADManager._instance.androidToast("In the process of payment, if there is no response for a long time, exit the game and re-enter to check whether the payment is successful");
            }
            return;
        }

        _instance.paycallback = action1;
        isPay = true;
        // The Java class name comes from ADManager, and the arguments are passed in the order id,
        // price, item name.
        new AndroidJavaClass(ADManager._instance.calssl).CallStatic("pay", id, price, gooditem);
    }

    public void pay(int id, float price, string gooditem, System.Action action1, System.Action payfalsecb = null) {

        _instance.paycallbackfalse = payfalsecb;
        _instance.pay1(id, price, gooditem, action1);
        // Kept in PlayerPrefs so that Awake can replay this id once orderCrash has set the crash
        // flag.
        PlayerPrefs.SetInt("cur_orderid", id);
        print("==orderSuccess=id=" + PlayerPrefs.GetInt("cur_orderid", 0));
    }




    public void register_ordercb(Action<int> rocb) {
        // If an order arrived before any handler was registered, the new handler gets that id
        // right away and is not stored, and the flag is cleared.
        if (_instance.hasOrder) {
            rocb(hasOrderId);
            _instance.hasOrder = false;
        } else {
            _instance.register_order_cb = rocb;
        }
    }

    public void orderCrash() {
        PlayerPrefs.SetInt("isorderCrash", 1);
    }

    public void orderSuccess(string id) {
        // int.Parse throws FormatException for text that is not an integer, before any state is
        // changed.
        int id1 = int.Parse(id);
        hasOrderId = id1;
        hasOrder = true;

        if (id1 == 0) {
            _instance.hideRemoveAdBt();
            _instance.noadtip.SetActive(false);
            PlayerPrefs.SetInt("pay_noad", 1);
            _instance.noadSuccess();
        } else if (_instance.register_order_cb != null) {
            _instance.register_order_cb(id1);
        }

        _instance.isPay = false;
        print("==orderSuccess=id=" + id);
    }




    public void noadSuccess() {
        // Entries are added by the Start methods of noads_pay and bingOtherNoadBtn; the int value
        // is not read.
        foreach (KeyValuePair<GameObject, int> s in _instance.noad_bind_object) {
            s.Key.SetActive(false);
        }
    }


    public void paySuccess(string id) {
        _instance.isPay = false;
        ADManager._instance.androidToast("购买成功");
        // Find matches only an active object named PayManager; without one the stored callback is
        // skipped, although isPay is already cleared.
        if (GameObject.Find("PayManager") == null) {
            print("没有找到PayManager");
            return;
        }
        _instance.paycallback();
    }

    public void payFalse(string id) {
        _instance.isPay = false;
        ADManager._instance.androidToast("购买失败");
        print("==payFalse==");
        // The failure callback is optional and stays null when pay was called without one.
        if (_instance.paycallbackfalse != null)
            _instance.paycallbackfalse();
    }




}
