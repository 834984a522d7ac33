/*
 * Two item states by declaration order: Idle is 0 and Attack is 1.
 */
using UnityEngine;
public enum ItemState
{
    Idle,
    Attack
}
