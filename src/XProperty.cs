using System;
using System.Collections.Generic;

/// <summary>
/// An observable value: every setProperty tells the listeners, even when the value is unchanged.
/// </summary>
public class XProperty<T>
{
    private T mValue;
    private List<Action<T>> mListeners = new List<Action<T>>();

    public XProperty()
    {
    }

    public XProperty(T value)
    {
        mValue = value;
    }

    public T getProperty()
    {
        return mValue;
    }

    public void setProperty(T value)
    {
        mValue = value;
        // A copy, so listeners may add or remove listeners while being told.
        foreach (Action<T> listener in mListeners.ToArray())
        {
            listener(value);
        }
    }

    public void addListener(Action<T> listener)
    {
        mListeners.Add(listener);
    }

    public void removeListener(Action<T> listener)
    {
        mListeners.Remove(listener);
    }

    /// <summary>
    /// Back to the type's default value, without telling the listeners.
    /// </summary>
    public void clearProperty()
    {
        mValue = default(T);
    }
}
