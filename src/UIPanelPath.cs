using UnityEngine;
/// <summary>
/// UIPanel的路径枚举
/// </summary>
public enum UIPanelPath
{
    MenuPanel_Path,
}
