/*
 * Keeps one multicast delegate per event name. Adding to a known name chains the listener, so a
 * listener added twice runs twice. Dispatch passes the args array to each listener in the order
 * they were added, and does nothing for a name with no listeners.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件监听：按事件名注册监听，派发时调用该事件名的每个监听
/// </summary>
public static class EventListener
{
    public delegate void EventCallBack();

    private static Dictionary<string, Action<object[]>> listeners = new Dictionary<string, Action<object[]>>();

    public static void AddListener(string eventName, Action<object[]> listener)
    {
        if (listeners.ContainsKey(eventName))
        {
            listeners[eventName] += listener;
        }
        else
        {
            listeners[eventName] = listener;
        }
    }

    public static void Dispatch(string eventName, params object[] args)
    {
        if (listeners.TryGetValue(eventName, out Action<object[]> listener))
        {
            listener(args);
        }
    }
}
