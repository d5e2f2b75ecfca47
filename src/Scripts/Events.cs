/*
 * A static event bus with one multicast delegate per event type. AddListener combines handlers
 * into it, RemoveListener takes one out, and Raise invokes whatever is left, doing nothing when
 * nothing is registered.
 */
using System;
using System.Collections.Generic;

public static class Events
{
    static readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

    public static void AddListener<T>(Action<T> listener)
    {
        listeners.TryGetValue(typeof(T), out Delegate current);
        listeners[typeof(T)] = Delegate.Combine(current, listener);
    }

    public static void RemoveListener<T>(Action<T> listener)
    {
        if (listeners.TryGetValue(typeof(T), out Delegate current))
            listeners[typeof(T)] = Delegate.Remove(current, listener);
    }

    public static void Raise<T>(T ev)
    {
        if (listeners.TryGetValue(typeof(T), out Delegate current))
            ((Action<T>)current)?.Invoke(ev);
    }
}
