/*
 * Manages the game-server connection. When the singleton is built it registers handlers for four
 * network message ids, and it starts a connection with a waiting tip. On disconnect it ends the
 * heartbeat and dispatches the disconnect event again. Unless the drop was asked for through
 * Close, it also shows a popup whose buttons both load the login scene, and isAuto carries that
 * request from Close to the next disconnect callback.
 */
using UnityEngine;
using D = System.Diagnostics;
using UnityEngine.Events;

/// <summary>
/// 连接服务器管理器
/// </summary>
public class ConnectManager:SingletonTemplate<ConnectManager>
{
    //------------------自动连接相关-----------------------------------
    /// <summary>
    /// 自动重连常量
    /// </summary>
    const int AUTO_RECONNECT_TIMES = 3;
    //自动连接最长时间
    const int AUTO_RECONNECT_INTERVAL = 8;
    /// <summary>
    /// 连接失败之后强行退出游戏
    /// </summary>
    const int AUTO_RECONNECT_FAILD_JUMP = 5;

    /// <summary>
    /// Set by Close and cleared after each disconnect callback, so it suppresses one popup.
    /// </summary>
    bool isAuto = false;//是否断开连接，服务器没有重启

    public ConnectManager()
    {
        // Handlers are registered in the constructor, so creating the singleton is enough to
        // receive connection messages.
        AddListener();
    }

    private void AddListener()
    {
        //------------------------------给网络建立链接添加监听------------------
        MessageUtils.addNetworkListener(101006, onConnectFailed);//连接失败
        MessageUtils.addNetworkListener(101007, onNetError);//网络错误
        MessageUtils.addNetworkListener(101004, connectCallback);//连接成功
        MessageUtils.addNetworkListener(101005, disconnectCallback);//断开连接
    }

    /// <summary>
    /// 客户端主动连接服务器
    /// </summary>
    public void ConnectToServer(string serverIP, int port)
    {
        SingletonTemplate<NetworkManager>.Singleton.connect(serverIP, port, ServerType.GameServer);
        // Nothing in this class closes this tip; connectCallback only logs.
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("正在连接服务器...",99);
    }

    /// <summary>
    /// 服务器连接失败,连接失败后不会自动连接
    /// </summary>
    /// <param name="rMsg"></param>
    private void onConnectFailed(RMessage rMsg)
    {
        // Only logs; no retry or popup follows a failed connect here.
        Logger.err("onConnectFailed");
    }

    /// <summary>
    /// 网络连接出错
    /// </summary>
    /// <param name="rMs"></param>
    private void onNetError(RMessage rMs)
    {
        Logger.err("onNetError");
    }

    /// <summary>
    /// 服务器连接成功
    /// </summary>
    /// <param name="rMs"></param>
    private void connectCallback(RMessage rMs)
    {
        Logger.err("connectCallback");
    }

    /// <summary>
    /// 服务器断开连接
    /// </summary>
    /// <param name="rMs"></param>
    void disconnectCallback(RMessage rMs)
    {
        SingletonTemplate<HeartBeatManager>.Singleton.endGamePing();
        // Sends the same 101005 id through the game event dispatcher with no payload.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101005, null);
        if (!isAuto)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow("与服务器断开连接,返回服务器界面", delegate
            {
                SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
            }, delegate
            {
                SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
            }, "确定", "取消", "提示");
        }        
        // Reset after every disconnect, so only the disconnect that follows Close skips the popup.
        isAuto = false;
    }

    public void Close()
    {
        isAuto = true;
        // The flag is set before closing so the disconnect callback that may follow skips the
        // popup.
        SingletonTemplate<NetworkManager>.Singleton.close();
    }

    public void update(float deltaTime)
    {

    }

    public void stop()
    {

    }
}
