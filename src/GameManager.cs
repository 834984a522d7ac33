/*
 * Persistent game root. It keeps the first instance, and in Start initialises ObjManager and
 * passes this object to VibrateUtil. Each frame it quits the application when Escape, also the
 * Android back key, is pressed.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public bool isOpenAd = true;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        // When MenuScene instantiates the prefab, Awake runs before the rename while the object is
        // still called GameManager(Clone). The search then finds nothing and the object survives
        // scene loads.
        if (GameObject.Find("GameManager") == null)
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    void Start()
    {
        ObjManager.Instance.Init();
        VibrateUtil.Init(gameObject);
    }

    private void OnApplicationFocus(bool focus)
    {
    }

    void Update()
    {
        OnQuitGame();
    }

    void OnQuitGame()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
