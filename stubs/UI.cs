// Stand-in for Unity's UI module (UnityEngine.UI), which cannot run here: graphics that fill a mesh when
// the host rebuilds them, and a Text that prints what it shows.
namespace UnityEngine.UI
{
    public class VertexHelper
    {
        public int currentVertCount { get; private set; }
        public void Clear() => currentVertCount = 0;
        public void AddVert(Vector3 position) => currentVertCount++;
    }

    public class Graphic : Behaviour
    {
        Material own;
        public Color color { get; set; } = new Color(1, 1, 1);
        public Material material { get => own ?? (own = new Material()); set => own = value; }
        public RectTransform rectTransform => transform as RectTransform;

        /// <summary>The vertex count of the last rebuild.</summary>
        public int vertexCount { get; private set; }

        /// <summary>The host calls it when the graphic is drawn again.</summary>
        public void Rebuild()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            vertexCount = vh.currentVertCount;
        }

        /// <summary>The rect's quad.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var corners = new Vector3[4];
            rectTransform.GetWorldCorners(corners);
            foreach (var corner in corners) vh.AddVert(corner);
        }
    }

    public class Image : Graphic { }

    public class Text : Graphic
    {
        string shown;
        public string text
        {
            get => shown;
            set
            {
                shown = value;
                Debug.Log("[text] " + name + ": " + value);
            }
        }
    }
}
