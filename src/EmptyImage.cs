/*
 * UI Graphic that renders nothing by emptying its mesh on every rebuild.
 */
using UnityEngine.UI;

public class EmptyImage:Graphic
{
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }
}
