/*
 * Static shortcuts over CrossThreadQueue, NetworkManager and GED. They add and remove handlers for
 * message ids, push locally made messages into the queue, send SMessages to the server, and add or
 * remove global event listeners keyed by EventId.
 */
using System;
using QFramework.Common;

public class MessageUtils
{
    #region 网络回调分发

    /// <summary>
    /// 网络回调监听
    /// </summary>
    /// <param name="id">对应proto消息id</param>
    /// <param name="handler">参数为RMessage类型的回调</param>
    public static void addNetworkListener(int id, CrossThreadQueue.ServerReplyHandler handler)
    {
        CrossThreadQueue.Singleton.addHandler(id, handler);
    }

    /// <summary>
    /// 注册网络屏蔽的消息(底层处理，回调在子线程中调用,需要自己移除)
    /// </summary>
    /// <param name="id"></param>
    /// <param name="handler"></param>
    public static void addNetworkListenerOnThread(int id, CrossThreadQueue.ServerReplyHandler handler)
    {
        // Handlers added here must be removed with removeNetworkListenerOnThread, because the
        // queue keeps them apart from the handlers added by addNetworkListener.
        CrossThreadQueue.Singleton.addHandlerOnThread(id, handler);
    }

    /// <summary>
    /// 移除网络回调监听
    /// </summary>
    /// <param name="id"></param>
    /// <param name="handler"></param>
    public static void removeNetworkListener(int id, CrossThreadQueue.ServerReplyHandler handler)
    {
        // The remove methods skip the call when the queue singleton is null; the add methods have
        // no such guard.
        if (CrossThreadQueue.Singleton != null)
        {
            CrossThreadQueue.Singleton.removeHandler(id, handler);
        }
    }

    /// <summary>
    /// 移除网络屏蔽消息回调
    /// </summary>
    /// <param name="id"></param>
    /// <param name="handler"></param>
    public static void removeNetworkListenerOnThread(int id, CrossThreadQueue.ServerReplyHandler handler)
    {
        if (CrossThreadQueue.Singleton != null)
        {
            CrossThreadQueue.Singleton.removeHandlerOnThread(id, handler);
        }
    }

    /// <summary>
    /// 自己抛出消息
    /// </summary>
    public static void sendToGameLogic(int msgId, byte[] data = null)
    {
        // The message goes to CrossThreadQueue instead of NetworkManager, so nothing is sent over
        // the network.
        CrossThreadQueue.Singleton.sendMsg(msgId, data);
    }

    /// <summary>
    /// 发送给服务器消息
    /// </summary>
    /// <param name="msg"></param>
    public static void sendToServer(SMessage msg)
    {
        // The message's Content is already serialized by the SMessage constructor.
        NetworkManager.Singleton.send(msg);
    }

    /// <summary>
    /// 发送给服务器帧同步消息
    /// </summary>
    /// <param name="msg"></param>
    public static void sendToServerFS(SMessage msg)
    {
    }
    #endregion

    #region 事件分发
    public static void addGlobalEventListener(EventId id, Action<BaseEvent> listener)
    {
        // EventId is cast to int because the dispatcher is keyed by int; HttpReq uses the same ids
        // when it dispatches LoginSuc and the others.
        GED.Singleton.ED.addListener((int)id, listener);
    }

    public static void removeGlobalEventListener(EventId id, Action<BaseEvent> listener)
    {
        GED.Singleton.ED.removeListener((int)id, listener);
    }
    #endregion
}
