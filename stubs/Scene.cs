// Stand-in for Unity's cameras, physics, canvas and media components (UnityEngine), which cannot run
// here. The device-like ones print one line a call, so that a run shows what a player would hear, feel
// or see.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first Camera in the scene.</summary>
        public static Camera main => Host.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Orthographic: from the screen point straight along +z, one pixel one unit.</summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
    }

    public class Canvas : Behaviour { }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>Against the active BoxColliders, nearest first.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            var hits = new List<RaycastHit>();
            foreach (var box in Host.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null))
            {
                // The ray's direction is never read and the box is not scaled: the cast runs along
                // +z only, whereas Unity follows any direction and applies the transform's scale
                // and rotation.
                Vector3 c = box.transform.position + box.center, half = box.size * 0.5f;
                float distance = c.z - half.z - ray.origin.z;
                if (System.Math.Abs(ray.origin.x - c.x) <= half.x && System.Math.Abs(ray.origin.y - c.y) <= half.y
                    && distance >= 0 && distance <= maxDistance)
                {
                    hits.Add(new RaycastHit { collider = box, distance = distance });
                }
            }
            if (hits.Count == 0) return false;
            hitInfo = hits.OrderBy(h => h.distance).First();
            return true;
        }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    /// <summary>For an overlay canvas: the host puts the Canvas at the screen's centre with the screen's size.</summary>
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam = null)
        {
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var local);
            return rect.rect.Contains(local);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Color color { get; set; } = new Color(1, 1, 1);
        public void SetVector(string name, Vector4 value) => properties[name] = value;
        public void SetFloat(string name, float value) => properties[name] = value;
        public float GetFloat(string name) => properties.TryGetValue(name, out var v) ? (float)v : 0;
    }

    public class Renderer : Component
    {
        Material own;
        /// <summary>This renderer's own copy.</summary>
        public Material material => own ?? (own = new Material { name = name + " (Instance)" });
    }

    public class MeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            // Any name is stored, whereas Unity warns when the controller has no such parameter.
            integers[name] = value;
            Debug.Log("[animator] " + this.name + " " + name + "=" + value);
        }

        public int GetInteger(string name) => integers.TryGetValue(name, out var v) ? v : 0;
    }

    /// <summary>A named, blank placeholder.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float level = 1;
        public float volume
        {
            get => level;
            set
            {
                level = value;
                Debug.Log("[audio] " + name + " volume " + value);
            }
        }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, whereas in Unity it turns false when a non-looping
            // clip ends.
            isPlaying = true;
            Debug.Log("[audio] " + name + " plays " + clip?.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("[audio] " + name + " stops");
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
            Debug.Log("[audio] one shot " + clip.name + " volume " + volume);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log("[particles] " + name + " play");
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("[vibrate]");
    }
}
