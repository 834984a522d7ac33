/*
 * Plays the particle system on each animation event, after the base sound and vibration; particle
 * must be assigned.
 */
using UnityEngine;

public class Watering : ItemBase
{
    public ParticleSystem particle;

    public override void AnimEvent()
    {
        base.AnimEvent();
        particle.Play();
    }
}
