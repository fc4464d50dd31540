using System;
using System.Collections.Generic;
using ProtoBuf;
using ServerReplyHandler = QFramework.Common.CrossThreadQueue.ServerReplyHandler;

/// <summary>
/// Base of the network services. Messages are matched to their ids through the nested
/// MsgID.eMsgID of each message class.
/// </summary>
public class BaseService<T> : SingletonTemplate<T> where T : class, new()
{
    private Dictionary<Type, Action> mCallbacks = new Dictionary<Type, Action>();

    /// <summary>
    /// Registers the handlers; the base hooks clear to the offline re-login event. Safe to call
    /// again.
    /// </summary>
    public virtual void initService()
    {
        MessageUtils.removeGlobalEventListener(EventId.OfflineReLogin, clear);
        MessageUtils.addGlobalEventListener(EventId.OfflineReLogin, clear);
    }

    /// <summary>
    /// Drops the data the service holds for the signed-in player.
    /// </summary>
    public virtual void clear(BaseEvent evt)
    {
        mCallbacks.Clear();
    }

    public static int getMsgId(Type msgType)
    {
        return (int)msgType.GetNestedType("MsgID").GetField("eMsgID").GetValue(null);
    }

    protected void addMsgReceiver<TRes>(ServerReplyHandler handler)
    {
        MessageUtils.addNetworkListener(getMsgId(typeof(TRes)), handler);
    }

    protected void removeMsgReceiver<TRes>(ServerReplyHandler handler)
    {
        MessageUtils.removeNetworkListener(getMsgId(typeof(TRes)), handler);
    }

    protected void sendMessage<TReq>(TReq req) where TReq : IExtensible
    {
        MessageUtils.sendToServer(new SMessage(getMsgId(typeof(TReq)), req));
    }

    /// <summary>
    /// One callback per key type; a new one replaces the old.
    /// </summary>
    protected void addCallback<TKey>(Action callback)
    {
        mCallbacks[typeof(TKey)] = callback;
    }

    /// <summary>
    /// Runs the callback stored under TKey once and forgets it.
    /// </summary>
    protected void executeCallback<TKey>()
    {
        Action callback;
        if (mCallbacks.TryGetValue(typeof(TKey), out callback))
        {
            mCallbacks.Remove(typeof(TKey));
            if (callback != null)
            {
                callback();
            }
        }
    }
}
