// Stand-in for the Unity player's object model (UnityEngine), which cannot run here: objects, the
// scene's GameObjects and their components, Instantiate and Destroy, the messages Unity sends by name,
// Invoke and coroutines. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        public virtual string name { get; set; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        /// <summary>
        /// Equals is plain reference equality, so here a destroyed object is not Equals to null,
        /// unlike Unity, whose Equals follows the same rule as ==.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>At the end of the frame, or after t seconds.</summary>
        public static void Destroy(Object obj, float t = 0) => Host.destroys.Add((obj, Time.time + t));

        /// <summary>There is no scene loading here.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Passing a component fails this cast, whereas Unity copies the component's GameObject
            // and returns the component's copy.
            var copy = CopyTree((GameObject)(Object)original, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component c) CopyFields(c, pair.Value, map);
            }
            foreach (var go in map.Values.OfType<GameObject>()) go.asset = false;
            copy.name = original.name + "(Clone)";
            copy.transform.parent = parent; // setting the parent runs Awake on an active copy
            return (T)(Object)copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, original.transform is RectTransform);
            copy.activeSelf = original.activeSelf;
            copy.asset = true; // no messages until the whole copy is made
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (var child in original.transform.children)
            {
                CopyTree(child.gameObject, map).transform.parent = copy.transform;
            }
            return copy;
        }

        // Public fields of the scripts; all the state of the stand-in's own components.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A private field of a script is never copied, even one marked SerializeField,
                    // which Unity would copy.
                    if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && (f.IsPublic || t.Assembly == typeof(Object).Assembly))
                    {
                        f.SetValue(to, Map(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            // Only Object arrays are rebuilt; a List or any other reference is shared with the
            // copy, whereas Unity serializes lists into new ones.
            if (!(value is Object[] array)) return value;
            var mapped = (Object[])array.Clone();
            for (int i = 0; i < mapped.Length; i++) mapped[i] = (Object)Map(mapped[i], map);
            return mapped;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        /// <summary>Enters the scene at the root.</summary>
        public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)))
        {
            foreach (var t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = (Transform)Attach(rect ? new RectTransform() : new Transform());
            Host.scene.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = Attach((Component)Activator.CreateInstance(type, true));
            Host.Wake(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy) Host.Wake(this);
            else Host.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        /// <summary>Active scene objects only; "a/b" goes down the path as in Unity.</summary>
        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            var found = Host.scene.FirstOrDefault(g => g.activeInHierarchy && g.name == path[0]);
            foreach (var part in path.Skip(1))
            {
                found = found?.transform.Find(part)?.gameObject;
            }
            return found != null && found.activeInHierarchy ? found : null;
        }

        /// <summary>Calls the method, public or not, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            int receivers = 0;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
            {
                if (Host.Send(mb, methodName, value)) receivers++;
            }
            if (receivers == 0) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            c.Step();
            if (!c.done) Host.coroutines.Add(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine) => Host.coroutines.Remove(routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        object wait;
        double due;
        int frame;

        internal void Step()
        {
            done = !routine.MoveNext();
            wait = done ? null : routine.Current;
            // A yielded Coroutine or IEnumerator is treated like null and resumes on the next
            // frame, whereas Unity waits for it to finish.
            due = Time.time + (wait is WaitForSeconds w ? w.seconds : 0);
            frame = Host.frameCount;
        }

        /// <summary>null: the next frame; WaitForSeconds: in scaled time; WaitForEndOfFrame: the end of this one.</summary>
        internal bool Ready(bool endOfFrame) => wait is WaitForEndOfFrame ? endOfFrame
            : !endOfFrame && frame < Host.frameCount && Time.time + 1e-6 >= due;
    }

    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform parent)
        {
            // The localPosition is kept, so the world position moves with the new parent, whereas
            // Unity's SetParent and parent setter keep the world position.
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            Host.Wake(gameObject);
        }

        /// <summary>
        /// Only a direct child with that exact name is found; Unity's Transform.Find also follows a
        /// path such as a/b.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        /// <summary>The sum of the localPositions up the chain.</summary>
        internal Vector3 position => localPosition + (parentTransform == null ? Vector3.zero : parentTransform.position);
    }

    /// <summary>The transform of UI objects, anchored at the parent's centre with a centred pivot.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);

        /// <summary>Bottom-left, top-left, top-right, bottom-right.</summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            // The localScale is not applied, so the corners leave out any scaling that Unity would
            // include.
            Rect r = rect;
            corners[0] = position + new Vector3(r.xMin, r.yMin, 0);
            corners[1] = position + new Vector3(r.xMin, r.yMax, 0);
            corners[2] = position + new Vector3(r.xMax, r.yMax, 0);
            corners[3] = position + new Vector3(r.xMax, r.yMin, 0);
        }
    }
}
