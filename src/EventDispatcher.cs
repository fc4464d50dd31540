using System;
using System.Collections.Generic;

/// <summary>
/// Integer-keyed events: listeners get a BaseEvent carrying the id and the data.
/// </summary>
public class EventDispatcher
{
    private Dictionary<int, List<Action<BaseEvent>>> mListeners = new Dictionary<int, List<Action<BaseEvent>>>();

    public void addListener(int id, Action<BaseEvent> listener)
    {
        List<Action<BaseEvent>> list;
        if (!mListeners.TryGetValue(id, out list))
        {
            list = new List<Action<BaseEvent>>();
            mListeners.Add(id, list);
        }
        list.Add(listener);
    }

    public void removeListener(int id, Action<BaseEvent> listener)
    {
        List<Action<BaseEvent>> list;
        if (mListeners.TryGetValue(id, out list))
        {
            list.Remove(listener);
        }
    }

    /// <summary>
    /// Listeners are called from a copy, so adding or removing listeners during the dispatch is
    /// safe. The pooled event goes back to the pool afterwards; listeners must not keep it.
    /// </summary>
    public void dispatchEvent(int id, object data = null)
    {
        List<Action<BaseEvent>> list;
        if (!mListeners.TryGetValue(id, out list) || list.Count == 0)
        {
            return;
        }
        BaseEvent evt = EventFactory.create();
        evt.EventId = id;
        evt.Data = data;
        try
        {
            foreach (Action<BaseEvent> listener in list.ToArray())
            {
                listener(evt);
            }
        }
        finally
        {
            EventFactory.recycle(evt);
        }
    }
}
