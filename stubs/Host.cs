// Stand-in for the Unity player's frame loop and its services (UnityEngine), which cannot run here:
// Time, Input, Application, Screen, PlayerPrefs, Resources and Debug. Host holds the controls with which
// a program or a test does the host's part; they are the stand-in's own, not Unity's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour mb, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        internal static int frameCount;
        internal static bool paymentsApproved;

        /// <summary>Set by Application.Quit: the run is over.</summary>
        public static bool quit { get; internal set; }

        /// <summary>Empties the scene and the assets and starts the clock again, with PlayerPrefs from that folder.</summary>
        public static void Reset(string persistentDataPath)
        {
            foreach (var go in scene.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            scene.Clear();
            assets.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            nextFrame.Clear();
            Input.pressed.Clear();
            Input.mousePosition = Vector3.zero;
            DG.Tweening.Tween.all.Clear();
            frameCount = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Screen.width = 1920;
            Screen.height = 1080;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.persistentDataPath = Path.GetFullPath(persistentDataPath);
            Directory.CreateDirectory(Application.persistentDataPath);
            PlayerPrefs.Load();
            paymentsApproved = false;
            quit = false;
        }

        /// <summary>What Resources.Load returns for path. A GameObject leaves the scene and becomes a prefab.</summary>
        public static void AddAsset(string path, Object obj)
        {
            if (obj is GameObject go) go.asset = true;
            assets[path] = obj;
        }

        /// <summary>Only a test calls this: from now on the billing stand-in answers paySuccess.</summary>
        public static void ApprovePayments() => paymentsApproved = true;

        public static void PressKey(KeyCode key) => Input.pressed.Add(key);

        /// <summary>Runs frames for that many seconds of unscaled time.</summary>
        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            Input.down = new HashSet<KeyCode>(Input.pressed);
            Input.pressed.Clear();
            var answers = nextFrame.ToList();
            nextFrame.Clear();
            answers.ForEach(a => a());

            var behaviours = Live().ToList();
            foreach (var mb in behaviours.Where(mb => !mb.started && Runs(mb)))
            {
                mb.started = true;
                Send(mb, "Start");
            }
            foreach (var mb in behaviours.Where(mb => mb.started && Runs(mb))) Send(mb, "Update");
            foreach (var invoke in invokes.Where(i => Time.time + 1e-6 >= i.due).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.mb) Send(invoke.mb, invoke.method);
            }
            StepCoroutines(false);
            DG.Tweening.Tween.StepAll(Time.deltaTime);
            StepCoroutines(true);
            foreach (var d in destroys.Where(d => Time.time + 1e-6 >= d.due).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            Input.down.Clear();
        }

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        static IEnumerable<MonoBehaviour> Live() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Runs);

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
            {
                if (!coroutines.Contains(c)) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.Ready(endOfFrame))
                {
                    c.Step();
                    if (c.done) coroutines.Remove(c);
                }
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            foreach (var comp in go.components) comp.destroyed = true;
            go.destroyed = true;
            scene.Remove(go);
        }

        /// <summary>Runs Awake on each component of the object and its children that is active and has not had it.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().Where(mb => !mb.awoken).ToList())
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Calls the message on the runtime type or a base type, at any access level.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object value = null)
        {
            int argc = value == null ? 0 : 1;
            var key = (mb.GetType(), name, argc);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                        .OrderBy(m => Math.Abs(m.GetParameters().Length - argc)).FirstOrDefault();
                }
                methods[key] = method;
            }
            if (method == null) return false;
            var parameters = method.GetParameters();
            try
            {
                method.Invoke(mb, parameters.Length == 0 ? null
                    : new[] { value == null || parameters[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, parameters[0].ParameterType) });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        internal static void SendToAll(string name)
        {
            foreach (var mb in Live().ToList()) Send(mb, name);
        }
    }

    /// <summary>
    /// Each frame here is a fixed 1/60 s times timeScale, whereas Unity's deltaTime is the measured
    /// length of the last frame.
    /// </summary>
    public static class Time
    {
        internal static double time;
        public static float timeScale { get; set; } = 1;
        /// <summary>1/60 s a frame, scaled.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    /// <summary>
    /// Only Escape exists in this stub; Unity's KeyCode has a member for every key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        /// <summary>The pointer, set by the host.</summary>
        public static Vector3 mousePosition { get; set; }
        /// <summary>True in the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; }
        public static RuntimePlatform platform { get; set; }

        /// <summary>Calls OnApplicationQuit on every behaviour and ends the run.</summary>
        public static void Quit()
        {
            Host.SendToAll("OnApplicationQuit");
            Host.quit = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here, and 1920 by 1080 until set; in Unity, Screen.width and height are
        /// read-only and report the real window.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    /// <summary>Kept in a file under persistentDataPath, so that a later run sees the values.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        internal static void Load()
        {
            values = System.IO.File.Exists(File)
                ? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }

        /// <summary>
        /// Each change rewrites the whole file at once, whereas Unity's PlayerPrefs keeps changes
        /// in memory until Save is called or the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            values[key] = value;
            System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Set(key, value);
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        /// <summary>The asset the host added, else a TextAsset read from Resources/path.json (or .txt) beside the program.</summary>
        public static Object Load(string path)
        {
            if (Host.assets.TryGetValue(path, out var asset)) return asset;
            foreach (var ext in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
    }
}
