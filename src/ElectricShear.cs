/*
 * A tool item with an on/off switch and a row of level indicators, operated by raycasts from the
 * pointer. ClickDown casts a ray from the main camera through the mouse position and routes the
 * hit collider by name to Switch or SetValue. Turning on lights the switch and the first indicator
 * and starts the sound and vibration for that level. Turning off, like Reset, whitens every
 * indicator and stops sound and vibration. Each renderer's material is cached in Awake so colours
 * can be changed per object.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ElectricShear : ItemBase
{
    public MeshRenderer switchObj;
    public MeshRenderer[] valueObj;
    Material switchMat;
    List<Material> valuesMat = new List<Material>();
    public Color greenColor = new Color(0f, 1f, 0f, 1f);
    public Color whiteColor = new Color(0.7f, 0.7f, 0.7f, 1);
    Ray ray;
    RaycastHit hit;
    bool isSwitch = false;
    int valueIndex = 0;

    public override void Awake()
    {
        base.Awake();
        // Renderer.material gives a per-renderer instance, so recolouring it does not change other
        // objects that share the asset.
        switchMat = switchObj.material;
        for (int i = 0; i < valueObj.Length; i++)
        {
            valuesMat.Add(valueObj[i].material);
        }
    }

    public override void ClickDown()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The ray reaches 100 units; a click that hits nothing changes nothing.
        if (Physics.Raycast(ray, out hit, 100f))
        {
            HitEvent(hit.collider);
        }
    }

    /// <summary>
    /// 射线碰撞事件
    /// </summary>
    /// <param name="col"></param>
    public void HitEvent(Collider col)
    {
        // The names are checked independently, and a collider with any other name is ignored.
        if (col.name == "TuiZi_008")
        {
            Switch();
        }
        if (col.name == "TuiZi_005")
        {
            SetValue(true);
        }
        if (col.name == "TuiZi_006")
        {
            SetValue(false);
        }
    }

    /// <summary>
    /// 切换工具开关
    /// </summary>
    public void Switch()
    {
        if (!isSwitch)
        {
            isSwitch = true;
            switchMat.color = greenColor;
            // Switching on from index 0 steps down to -1, which clamps back to 0, so only the
            // first indicator lights and its vibration and sound start.
            SetValue(false);
            if (isChangeBg)
            {
                EventListener.Dispatch("ChangeBg", true);
            }
        }
        else
        {
            isSwitch = false;
            switchMat.color = whiteColor;
            valueIndex = 0;
            SoundManager.instance.StopSound();

            for (int i = 0; i < valuesMat.Count; i++)
            {
                valuesMat[i].color = whiteColor;
            }
            // Unlike switching on, this dispatch happens whether or not isChangeBg is set.
            EventListener.Dispatch("ChangeBg", false);
            VibrateUtil.CancelVibrate();
        }
    }

    public override void Reset()
    {
        base.Reset();
        isSwitch = false;
        switchMat.color = whiteColor;
        valueIndex = 0;
        for (int i = 0; i < valuesMat.Count; i++)
        {
            valuesMat[i].color = whiteColor;
        }
        EventListener.Dispatch("ChangeBg", false);
        SoundManager.instance.StopSound();
        VibrateUtil.CancelVibrate();
    }

    /// <summary>
    /// 挡位调节
    /// </summary>
    /// <param name="isAdd"></param>
    public void SetValue(bool isAdd)
    {
        // Level changes are ignored while the tool is off.
        if (!isSwitch)
        {
            return;
        }
        // Both branches assign the pre-incremented or pre-decremented value, so the index moves
        // one step and is then clamped to 0..Count-1; with three indicators, pressing up at 2
        // stays at 2.
        valueIndex = isAdd ? ++valueIndex : --valueIndex;
        if (valueIndex < 0)
        {
            valueIndex = 0;
        }
        if (valueIndex >= valuesMat.Count)
        {
            valueIndex = valuesMat.Count - 1;
        }
        for (int i = 0; i < valuesMat.Count; i++)
        {
            // Lights a bar: every indicator up to and including the index turns green, so index 1
            // lights the first two.
            valuesMat[i].color = i <= valueIndex ? greenColor : whiteColor;
        }
        VibrateUtil.Vibrate_1(valueIndex);
        if (soundName != "")
        {
            // The second argument is 0.25 + 0.25 × level, so levels 0, 1 and 2 pass 0.25, 0.5 and
            // 0.75.
            SoundManager.instance.PlayBgMusic(soundName, 0.5f * 0.5f + 0.25f * valueIndex);
        }
    }
}
