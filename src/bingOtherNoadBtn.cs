using UnityEngine;
using UnityEngine.UI;

public class bingOtherNoadBtn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int boolpay = PlayerPrefs.GetInt("pay_noad");
        if (boolpay == 1) {
            gameObject.active = false;
        }
        print("==haspaynoad==" + boolpay);
        // Registering lets noadSuccess hide it later. Dictionary.Add throws if this GameObject is
        // already registered.
        PayManager._instance.noad_bind_object.Add(gameObject, 1);
    }
}
