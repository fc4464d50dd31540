/*
 * Panel showing the chosen server, with buttons to change server, enter the game or log out.
 * setService redraws the state image and name from ServiceListManager.LoginShowService, and
 * enterGame connects to that server's ip and port.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIEnterGame : UIInterfaceItem
{
    Image imgServiceState;
    Text txtServiceName;

    public UIEnterGame(UIInterface ins, BaseWindow window) : base(ins, window)
    {

    }

    public override void Init(object param)
    {
        base.Init(param);

        imgServiceState = getComponent<Image>("imgServiceState");
        txtServiceName = getComponent<Text>("txtServiceName");

        addButtonListener("btnChangeService", changeService);
        addButtonListener("btn_enterGame", enterGame);
        addButtonListener("btnChangeId", changeId);
    }


    /// <summary>
    /// Ignores data and rereads the current LoginShowService through the manager's getters, which
    /// supply fallback text and image when it is null.
    /// </summary>
    public void setService(Hashtable data)
    {
        string imgName = SingletonTemplate<ServiceListManager>.Singleton.getLoginShowServiceStateImgName();
        string serviceName = SingletonTemplate<ServiceListManager>.Singleton.getLoginShowServiceName();

        SingletonTemplate<Res>.Singleton.SetImageSprite(imgServiceState, imgName);
        txtServiceName.text = serviceName;
    }

    private void changeService()
    {
        // Opens WindowServerList only when it is not already open, so repeated clicks do not stack
        // it.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowServerList"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowServerList");
        }
    }

    void enterGame()
    {
        // With no server chosen, a tip is shown and no connection is tried.
        if (SingletonTemplate<ServiceListManager>.Singleton.LoginShowService.getProperty()==null)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("请选择服务器");
        }
        else
        {
            Hashtable reqHash = SingletonTemplate<ServiceListManager>.Singleton.LoginShowService.getProperty();

            string ip = reqHash.HashToString("ip");
            int port = reqHash.HashToInt("port");

            SingletonTemplate<ConnectManager>.Singleton.ConnectToServer(ip, port);
        }
    }

    private void changeId()
    {
        // Only the confirm callback acts: it deletes the stored player code and reloads UIScene in
        // the Login state.
        SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow("是否需要注销帐号",()=> {
            SingletonTemplate<LoginManager>.Singleton.deletePlayerCode();
            SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
        }, null);
    }
}
