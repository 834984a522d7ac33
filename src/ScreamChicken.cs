/*
 * One-shot item. A click while idle plays Attack, the sound once, a single vibration and the
 * background change; clicks during the animation are ignored. Its AnimEvent override returns the
 * item to Idle, so the base sound and vibration do not play a second time.
 */
using UnityEngine;

public class ScreamChicken : ItemBase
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
            if (isChangeBg)
            {
                EventListener.Dispatch("ChangeBg", true);
            }
            VibrateUtil.VibrateOnce(0);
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

    public override void AnimEvent()
    {
        PlayAnim(ItemState.Idle);
        isPlayAnim = false;
    }
}
