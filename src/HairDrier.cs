/*
 * Toggle item. The first click plays Attack, starts soundName through PlayBgMusic, shows the
 * particle object, requests the background change and vibrates; the next click undoes all of it.
 * Reset also stops sound, particles and vibration after the base reset.
 */
using UnityEngine;
using DG.Tweening;

public class HairDrier : ItemBase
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
                SoundManager.instance.PlayBgMusic(soundName, 1);
            }
            SetParticle(true);
            if (isChangeBg)
            {
                EventListener.Dispatch("ChangeBg", true);
            }
            VibrateUtil.Vibrate_1(0);
        }
        else
        {
            PlayAnim(ItemState.Idle);
            isPlayAnim = false;
            SoundManager.instance.StopSound();
            SetParticle(false);
            // Turning off always dispatches false, even when isChangeBg prevented the dispatch on
            // switching on.
            EventListener.Dispatch("ChangeBg", false);
            VibrateUtil.CancelVibrate();
        }
    }

    public override void Reset()
    {
        base.Reset();
        SoundManager.instance.StopSound();
        SetParticle(false);
        EventListener.Dispatch("ChangeBg", false);
        VibrateUtil.CancelVibrate();
    }

    public void SetParticle(bool enable)
    {
        if (particle)
        {
            particle.SetActive(enable);
        }
    }
}
