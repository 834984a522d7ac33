// The start: does the part of Unity, the host, and no more. It loads the prefabs and the scene that Unity
// would load, then reads commands from standard input, one a line, and runs a frame after each:
//   <object> <method> [arg]   SendMessage to the object ("a/b" for a child); a whole number goes as an int
//   tap <x> <y>               the pointer, in screen pixels
//   key <KeyCode>             a key press, such as Escape
//   wait <seconds>            frames for that long
//   quit                      Application.Quit; the end of input does the same
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ad;

public static class Program
{
    /// <summary>
    /// With no argument the save folder is "save", relative to the working directory; Host.Reset
    /// turns it into a full path and loads PlayerPrefs from it.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "save");
        string line;
        // The loop also stops once a script or a quit command has called Application.Quit, because
        // that sets Host.quit; no line after a quit is read.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                // RemoveEmptyEntries drops the empty words that repeated spaces would make, so
                // "tap  10 20" still gives three words.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                // The frame runs even for a blank line, so a blank line advances time by one
                // frame. A wait is also followed by one more frame: "wait 1" runs 61 frames in
                // all.
                Host.Frame();
            }
            catch (Exception e)
            {
                // A bad command or a script error is only logged, and the next line is read. When
                // Run throws, the frame for that line is skipped.
                Debug.LogError(e.GetType().Name + ": " + e.Message);
            }
        }
        // Input ended without a quit, so Quit is called here so that behaviours still get
        // OnApplicationQuit.
        if (!Host.quit) Application.Quit();
    }

    static void Run(string[] words)
    {
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "tap": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
            // The name must match a KeyCode member exactly, including case. The key then reads as
            // down during the next frame only.
            case "key": Host.PressKey(Enum.Parse<KeyCode>(words[1])); break;
            // Runs seconds times 60 frames, rounded: "wait 0.5" gives 30.
            case "wait": Host.Wait(float.Parse(words[1])); break;
            case "quit": Application.Quit(); break;
            default:
                var target = GameObject.Find(words[0]);
                // A method name is required: an object name alone throws at words[1]. A third word
                // that parses as an int is sent as that int ("x m 5" sends 5); otherwise it is
                // sent as the string, and any further words are ignored.
                if (target == null) Debug.LogError("No active object " + words[0]);
                else if (words.Length < 3) target.SendMessage(words[1]);
                else target.SendMessage(words[1], int.TryParse(words[2], out int n) ? n : (object)words[2]);
                break;
        }
    }

    /// <summary>Resets the host with the save folder, builds the game and runs its first frame.</summary>
    public static void Start(string saveFolder)
    {
        // Reset must come first, so that objects, assets, timers and tweens from an earlier run
        // are gone before Build makes new ones. The frame after Build runs Start and the first
        // Update of the scene's behaviours.
        Host.Reset(saveFolder);
        Build();
        Host.Frame();
    }

    /// <summary>
    /// Root objects waiting for the last loop of Build to activate them; Prefab removes the ones
    /// that become assets.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>A root is made inactive, a child under its parent; nothing wakes until its root is activated.</summary>
    static GameObject Make(string name, Transform parent, params Type[] types)
    {
        // Only a RectTransform is passed to the constructor, so the object gets it as its
        // transform, which the cast in Ui relies on. Every other type is added after parenting.
        var go = new GameObject(name, types.Where(t => t == typeof(RectTransform)).ToArray());
        if (parent == null)
        {
            // Kept inactive so that Awake runs only at the end of Build, after Tool and Build have
            // filled in fields such as soundName, anim and particle.
            go.SetActive(false);
            roots.Add(go);
        }
        // Children are parented before their components are added, so under an inactive root they
        // do not wake either.
        go.transform.SetParent(parent);
        foreach (var t in types.Where(t => t != typeof(RectTransform))) go.AddComponent(t);
        return go;
    }

    static void Prefab(string path, GameObject go)
    {
        // Taken out of roots so that the last loop of Build leaves it alone, and handed to the
        // host as an asset before it is set active.
        roots.Remove(go);
        Host.AddAsset(path, go);
        go.SetActive(true);
    }

    static T Ui<T>(string name, Transform parent, float x, float y, float width, float height) where T : Component
    {
        var rect = (RectTransform)Make(name, parent, typeof(RectTransform), typeof(T)).transform;
        rect.localPosition = new Vector3(x, y, 0);
        rect.sizeDelta = new Vector2(width, height);
        return rect.GetComponent<T>();
    }

    static T Tool<T>(string name, string soundName) where T : ItemBase
    {
        var tool = Make(name, null, typeof(T)).GetComponent<T>();
        tool.soundName = soundName;
        tool.anim = Make("AnimEvent", tool.transform, typeof(Animator), typeof(AnimEvent)).GetComponent<Animator>();
        return tool;
    }

    static GameObject Particle(Transform parent)
    {
        var particle = Make("Particle", parent);
        // The particle object is itself inactive, so it stays off when its root is activated
        // later.
        particle.SetActive(false);
        return particle;
    }

    /// <summary>The prefabs that the scripts load, and the scene that Unity would load, activated the Canvas first.</summary>
    public static void Build()
    {
        roots.Clear();
        var gameManager = Make("GameManager", null, typeof(GameManager), typeof(NativeBridge), typeof(DataManager), typeof(AudioSource), typeof(SoundManager), typeof(UIManager));
        // One AudioClip for each public field of SoundName, named by that field's string value.
        gameManager.GetComponent<SoundManager>().audioClipArr = typeof(SoundName).GetFields().Select(f => new AudioClip((string)f.GetValue(null))).ToArray();
        Prefab("GameManager", gameManager);
        Prefab("UI/AdDebugPanel", Make("AdDebugPanel", null, typeof(RectTransform), typeof(Image), typeof(AdDebug)));
        var toast = Ui<Image>("Award_toastImg", null, 0, 0, 400, 80).gameObject;
        Ui<Text>("Text", toast.transform, 0, 0, 400, 80);
        Prefab("UI/Award_toastImg", toast);

        // The Canvas is a screen-sized root placed at half the screen size, (960, 540) on the
        // default 1920 by 1080 screen; the UI below is positioned relative to it.
        var canvas = Ui<Canvas>("Canvas", null, Screen.width / 2f, Screen.height / 2f, Screen.width, Screen.height).transform;
        var guidance = Ui<GuidanceMananger>("Guidance", canvas, 0, 0, Screen.width, Screen.height);
        guidance.gameObject.AddComponent<Image>();
        guidance.gameObject.AddComponent<GuidanceEventPenetrate>();
        guidance.guideText = Ui<Text>("GuideText", guidance.transform, 0, 0, 400, 60);
        guidance.Target = Ui<Image>("Target", canvas, 0, 0, 200, 100);
        // The two target images are built alongside the two guide strings, so both arrays have the
        // same length.
        guidance.guideTarget = new[] { Ui<Image>("GuideTarget1", canvas, -400, 200, 200, 100), Ui<Image>("GuideTarget2", canvas, 400, -200, 200, 100) };
        guidance.guideString = new[] { "第一步：点这里", "第二步：点这里" };
        var panel = Ui<Image>("Panel", canvas, 0, 0, Screen.width, Screen.height);
        panel.gameObject.AddComponent<UI_Ctrl>();
        Ui<Image>("ScaleImg", panel.transform, 0, 0, 600, 400);
        Ui<EmptyImage>("EmptyImage", canvas, 0, 0, Screen.width, Screen.height);

        Make("Main Camera", null, typeof(Camera)).transform.localPosition = new Vector3(0, 0, -10);
        Make("MenuScene", null, typeof(MenuScene));
        // calssl names the Android class whose static methods ADManager calls.
        Make("ADManager", null, typeof(ADManager)).GetComponent<ADManager>().calssl = "org.game.example.Sdk";

        var pay = Make("PayManager", null, typeof(PayManager)).GetComponent<PayManager>();
        // PayManager gets its own child Canvas, separate from the scene Canvas, to hold PayTest,
        // adbtn and noadtip.
        var payCanvas = Make("Canvas", pay.transform).transform;
        Make("PayTest", payCanvas);
        pay.adbtn = Make("adbtn", payCanvas);
        pay.noadtip = Make("noadtip", payCanvas);
        pay.noadtip.SetActive(false);

        var demo = Make("Demo", null, typeof(Demo)).GetComponent<Demo>();
        demo.goodnum = Ui<Text>("goodnum", demo.transform, 0, 0, 100, 40);
        demo.menu = Make("menu", demo.transform);
        Make("NoAds", null, typeof(noads_pay));
        Make("NoAdsOther", null, typeof(bingOtherNoadBtn));

        Make("MusicManager", Make("DDOL", null, typeof(DDOL)).transform, typeof(AudioSource));
        Make("uiAudio", null, typeof(AudioSource));
        Make("OfflineReward_Panel", Make("ui_map", null).transform).SetActive(false);

        var hairDrier = Tool<HairDrier>("HairDrier", SoundName.run);
        hairDrier.particle = Particle(hairDrier.transform);
        var shear = Tool<ElectricShear>("ElectricShear", SoundName.shotgun);
        shear.switchObj = Make("Switch", shear.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
        shear.valueObj = Enumerable.Range(0, 3).Select(i => Make("Value" + i, shear.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>()).ToArray();
        foreach (var (name, x) in new[] { ("TuiZi_008", 1400f), ("TuiZi_005", 1500f), ("TuiZi_006", 1600f) })
        {
            var collider = Make(name, shear.transform, typeof(BoxCollider));
            collider.transform.localPosition = new Vector3(x, 200, 0);
            collider.GetComponent<BoxCollider>().size = new Vector3(80, 80, 10);
        }
        var chicken = Tool<ScreamChicken>("ScreamChicken", SoundName.playerHit_1);
        chicken.particle = Particle(chicken.transform);
        var lamp = Tool<TableLamp>("TableLamp", SoundName.button);
        lamp.particle = Particle(lamp.transform);
        var watering = Tool<Watering>("Watering", SoundName.get);
        watering.particle = Make("Particle", watering.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();

        // Roots wake in the order they were made. The prefabs have already left the list, so the
        // Canvas, made right after them, is the first to wake.
        foreach (var root in roots) root.SetActive(true);
    }
}
