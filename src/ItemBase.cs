/*
 * Base for clickable items: ClickDown toggles between the Attack and Idle animator states and
 * dispatches ChangeBg with the new on state. Awake wires the Animator's AnimEvent component so
 * that animation events reach AnimEvent, which plays soundName and vibrates once. Subclasses
 * override these virtual methods to add sound, particles and vibration.
 */
using UnityEngine;

public class ItemBase : MonoBehaviour
{
    protected Transform tran;
    public Animator anim;
    protected bool isPlayAnim = false;
    public string soundName = "";
    public bool isChangeBg = true;
    protected AnimEvent animEvent;
    public virtual void Awake()
    {
        tran = transform;
        if (anim != null)
        {
            // When anim is set, its GameObject must carry an AnimEvent component, since the
            // callback is assigned without a null check.
            animEvent = anim.GetComponent<AnimEvent>();
            animEvent.callback = AnimEvent;
        }
    }

    public virtual void ClickDown()
    {
        if (!isPlayAnim)
        {
            PlayAnim(ItemState.Attack);
            isPlayAnim = true;

            if (isChangeBg)
            {
                EventListener.Dispatch("ChangeBg", true);
            }
        }
        else
        {
            PlayAnim(ItemState.Idle);
            isPlayAnim = false;

            EventListener.Dispatch("ChangeBg", false);
        }
    }

    public virtual void PlayAnim(ItemState state)
    {
        if (anim != null)
        {
            // ItemState is passed as its integer value to the Animator parameter named state.
            anim.SetInteger("state", (int)state);
        }
    }

    public virtual void Reset()
    {
        PlayAnim(ItemState.Idle);
        isPlayAnim = false;
        // Reset deactivates the item, so it must be set active again before its next use.
        gameObject.SetActive(false);
        EventListener.Dispatch("ChangeBg", false);
    }

    public virtual void AnimEvent()
    {
        if (soundName != "")
        {
            SoundManager.instance.PlaySound(soundName, 1);
        }
        VibrateUtil.VibrateOnce(0);
    }

}
