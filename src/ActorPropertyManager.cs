/*
 * Keeps an actor's numeric properties by ActorPropertyType and hands each write, synchronously, to
 * the delegate chain registered for that type; listeners may be added before any value exists.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// An actor's numeric properties; every set notifies that type's listeners, even with an unchanged value.
/// </summary>
public class ActorPropertyManager
{
    private Dictionary<ActorPropertyType, long> values = new Dictionary<ActorPropertyType, long>();
    private Dictionary<ActorPropertyType, Action<long>> listeners = new Dictionary<ActorPropertyType, Action<long>>();

    public long getProperty(ActorPropertyType type)
    {
        long v;
        // A missing type leaves v at its default, so unset properties read as 0.
        values.TryGetValue(type, out v);
        return v;
    }

    public void setProperty(ActorPropertyType type, long value)
    {
        values[type] = value;
        Action<long> call;
        if (listeners.TryGetValue(type, out call) && call != null)
        {
            call(value);
        }
    }

    public void AddListeners(ActorPropertyType type, Action<long> callback)
    {
        Action<long> call;
        listeners.TryGetValue(type, out call);
        // Null plus callback gives just callback; adding one callback twice makes it run twice.
        listeners[type] = call + callback;
    }

    public void RemoveListeners(ActorPropertyType type, Action<long> callback)
    {
        Action<long> call;
        if (listeners.TryGetValue(type, out call))
        {
            listeners[type] = call - callback;
        }
    }
}
