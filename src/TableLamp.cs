/*
 * Toggle item like HairDrier, but with three differences. It plays soundName as a one-shot with
 * PlaySound on both switching on and off. It vibrates once only when switching on. Its Reset stops
 * sound and particles without cancelling vibration.
 */
using UnityEngine;

public class TableLamp : ItemBase
{
    public GameObject particle;
    public override void ClickDown()
    {
        if (!isPlayAnim)
        {
            PlayAnim(ItemState.Attack);
            isPlayAnim = true;
            if (soundName != "")
            {
                SoundManager.instance.PlaySound(soundName, 1);
            }
            SetParticle(true);
            if (isChangeBg)
            {
                EventListener.Dispatch("ChangeBg", true);
            }
            VibrateUtil.VibrateOnce(0);
        }
        else
        {
            PlayAnim(ItemState.Idle);
            isPlayAnim = false;
            if (soundName != "")
            {
                SoundManager.instance.PlaySound(soundName, 1);
            }
            SetParticle(false);
            EventListener.Dispatch("ChangeBg", false);
        }
    }

    public override void Reset()
    {
        base.Reset();
        SoundManager.instance.StopSound();
        SetParticle(false);
        EventListener.Dispatch("ChangeBg", false);
    }

    public void SetParticle(bool enable)
    {
        if (particle)
        {
            particle.SetActive(enable);
        }
    }
}
