/*
 * Forwards Event calls to the assigned callback, which ItemBase.Awake sets; nothing happens while
 * it is null.
 */
using UnityEngine;
using System;

public class AnimEvent : MonoBehaviour
{
    public Action callback;
    public void Event()
    {
        if (callback != null)
        {
            callback();
        }
    }
}
