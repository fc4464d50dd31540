/*
 * Connects the game to QuickSDK for login, logout, account switching, role reporting, payment and
 * exit. The req methods call QuickSDK directly. EventHandle forwards SDK results to the res
 * methods, which show tips and hand off to the HTTP, recharge, scene and analytics singletons.
 * Role creation, level updates and entering a game run on game events 101015, 101028 and 101016,
 * not on direct calls. Role data and payment extras are rebuilt from the PlayerInfo singleton on
 * every call.
 */
using System.Collections;
using UnityEngine.Events;
using quicksdk;
using Data.Beans;
using UnityEngine;
using cn.sharesdk.unity3d;

public class QuickManager : SingletonBehaviour<QuickManager>
{
    public EventHandle quickListener;

    public override void Awake()
    {
        base.Awake();
        // The listener component lives on this GameObject and is registered with QuickSDK here,
        // before any request below can be sent.
        quickListener = GameObjectExtension.getOrAddComponent<EventHandle>(this.gameObject);
        QuickSDK.getInstance().setListener(quickListener);

        AddListtener();
    }

    void AddListtener()
    {
        SingletonTemplate<GED>.Singleton.ED.addListener(101028, reqRoleUpdate);
        SingletonTemplate<GED>.Singleton.ED.addListener(101015, reqCreatRole);
        SingletonTemplate<GED>.Singleton.ED.addListener(101016, reqEnterGame);
    }

	protected override void OnDestroy(){
		base.OnDestroy ();
		// Removes the three handlers added in AddListtener, so the dispatcher keeps no handlers
		// pointing at a destroyed object.
		SingletonTemplate<GED>.Singleton.ED.removeListener(101028, reqRoleUpdate);
		SingletonTemplate<GED>.Singleton.ED.removeListener(101015, reqCreatRole);
		SingletonTemplate<GED>.Singleton.ED.removeListener(101016, reqEnterGame);
	}

    public void reqLogin()
    {
        QuickSDK.getInstance().login();
        // The login type is saved locally as soon as login is requested, before the SDK reports
        // success or failure.
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("LoginType", "Quicky");
    }

    public void resLoginSuc(UserInfo userInfo)
    {
        // The SDK user info is passed to the game's own server login request in HttpReq.
        SingletonTemplate<HttpReq>.Singleton.reqQuickyLogin(userInfo);
    }

    public void reqLogout()
    {
        QuickSDK.getInstance().logout();
    }

    public void resLogout()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("注销成功", 2f);
        // Logout always returns to UIScene in the Login state.
        SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
    }

    public void resChangeIdSuc(UserInfo userInfo)
    {
        // The existing server connection is closed before logging in again with the new account's
        // info.
        SingletonTemplate<ConnectManager>.Singleton.Close();
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("切换帐号成功", 2f);
        SingletonTemplate<HttpReq>.Singleton.reqQuickyLogin(userInfo);
    }

    public void reqCreatRole(BaseEvent e)
    {
        GameRoleInfo data = getSDKRoleData();
        //上传角色信息到渠道
        QuickSDK.getInstance().createRole(data);
    }

    public void resCreatRole()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("创建角色成功", 2f);
    }

    public void reqRoleUpdate(BaseEvent e)
    {
        GameRoleInfo data = getSDKRoleData();
        //上传角色升级信息到渠道
        QuickSDK.getInstance().updateRole(data);
    }

    public void reqEnterGame(BaseEvent e)
    {
        GameRoleInfo data = getSDKRoleData();
        QuickSDK.getInstance().enterGame(data);    //角色选择游戏服后调用,不能给用户设置不能切换服选项
    }

    public void reqExitGame()
    {
        // If the channel has its own exit dialog, its result returns through
        // EventHandle.onExitSuccess. Otherwise a local popup appears, and its confirm action calls
        // exitGame directly.
        if (QuickSDK.getInstance().isChannelHasExitDialog())
        {
            QuickSDK.getInstance().exit();     // 当渠道SDK支持直接调用退出时，调用渠道SDK退出框退出
        }
        else
        {
            UnityAction extend = () =>  // 定义强制退出的方法，当渠道有自己的退出框时，此处代码将不会被执行
            {
                QuickSDK.getInstance().exitGame();  // 游戏强制退出
            };
            SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow("是否要退出游戏吗?", extend, null, "确定", "取消", "提示");
        }
    }

    /// <summary>
    /// 渠道支付
    /// </summary>
    /// <param name="goodsId">物品id</param>
    /// <param name="cpOrderId">订单id</param>
    /// <param name="allPrice">总价</param>
    public void reqPay(int goodsId, string cpOrderId, int allPrice)
    {
        // Role info is rebuilt at pay time, so the SDK gets the player's current server, level and
        // balance.
        QuickSDK.getInstance().pay(getOrderInfo(goodsId, cpOrderId, allPrice), getSDKRoleData()); //调用某些SDK支付方法必须传入角色信息GameRoleInfo
    }

    /// <summary>
    /// 支付成功
    /// </summary>
    /// <param name="payResult"></param>
    public void resPaySuc(PayResult payResult)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("支付成功:orderId: " + payResult.orderId + ", cpOrderId: " + payResult.cpOrderId +" ,extraParam" +payResult.extraParam, 2f);
		// Success and failure both report to RechargeService with a flag, true here. Only success
		// is also recorded through TalkingDataMrg.
		SingletonTemplate<RechargeService>.Singleton.reqQuickRechargeState(payResult.orderId, payResult.cpOrderId, true);
		SingletonTemplate<TalkingDataMrg>.Singleton.OnChargeSuccess(payResult.orderId);
    }

    //支付取消
    public void resPayCancel(PayResult payResult)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("取消支付:orderId: " + payResult.orderId + ", cpOrderId: " + payResult.cpOrderId + " ,extraParam" + payResult.extraParam, 2f);
		// Cancel uses a separate RechargeService call that takes only the SDK order id.
		SingletonTemplate<RechargeService>.Singleton.reqCancellBuyCoin(payResult.orderId);
    }

    /// <summary>
    /// 支付失败
    /// </summary>
    /// <param name="payResult"></param>
    public void resPayFailed(PayResult payResult)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("支付失败:orderId: " + payResult.orderId + ", cpOrderId: " + payResult.cpOrderId + " ,extraParam" + payResult.extraParam, 2f);
		SingletonTemplate<RechargeService>.Singleton.reqQuickRechargeState(payResult.orderId, payResult.cpOrderId, false);
    }

    // 获取游戏角色信息
    private GameRoleInfo getSDKRoleData()
    {
        GameRoleInfo role = new GameRoleInfo();

        role.serverID = SingletonTemplate<PlayerInfo>.Singleton.curServiceId.ToString(); //角色所在的服务器ID
        role.serverName = SingletonTemplate<PlayerInfo>.Singleton.curServiceName; //角色所在服务器名称
        role.gameRoleName = SingletonTemplate<PlayerInfo>.Singleton.name;
        role.gameRoleID = SingletonTemplate<PlayerInfo>.Singleton.roleId.ToString();
        role.gameRoleBalance = SingletonTemplate<PlayerInfo>.Singleton.rmb.ToString();
        // VIP level and party name are fixed values, not player data.
        role.vipLevel = "0";
        role.gameRoleLevel = SingletonTemplate<PlayerInfo>.Singleton.level.ToString();
        role.partyName = "无";
        role.roleCreateTime = SingletonTemplate<PlayerInfo>.Singleton.createTime.ToString();

        // Channel type 12 gets extra fields. Sex 0 maps to female and any other value to male, and
        // the friend list is sent as JSON.
        if (QuickSDK.getInstance().channelType() == 12)
        {
            role.gameRoleGender = SingletonTemplate<PlayerInfo>.Singleton.sex == 0 ? "女" : "男";
            role.gameRolePower = "0";
            role.partyId = "0";
            role.profession = "无";
            role.professionId = "0";
            role.partyRoleId = "0";
            role.partyRoleName = "无";
            role.friendlist = SingletonTemplate<FriendService>.Singleton.getFriendListToHashToJson();
        }
        return role;
    }

    /// <summary>
    /// 获取支付订单信息
    /// </summary>
    /// <returns></returns>
    private OrderInfo getOrderInfo(int goodsId, string cpOrderId, int allPrice)
    {
        OrderInfo order = new OrderInfo();
        // The goods name comes from the coin mall table. The count is always 1, and amount is the
        // caller's total price, not a unit price.
        t_coinmallBean bean = BeanFactory.getCoinmallBean(goodsId);
        order.goodsID = goodsId.ToString();
        order.goodsName = bean.t_name;
        order.amount = allPrice;
        order.count = 1; //(购买数量)

        order.cpOrderID = cpOrderId.ToString();

        order.extrasParams = this.getExtrasParamsForSDK();
        return order;
    }

    /// <summary>
    /// 角色创建完成,或角色登录时,游戏服务器返回的参数封装成字符串，供Quick SDK服务器回调时传回给CP服务器使用
    /// </summary>
    /// <returns></returns>
    private string getExtrasParamsForSDK()
    {
        // Builds a JSON object with userId, serverId and roleId, which the order carries as
        // extrasParams.
        Hashtable js = new Hashtable();
        js.Add("userId", SingletonTemplate<PlayerInfo>.Singleton.userId);
        js.Add("serverId", SingletonTemplate<PlayerInfo>.Singleton.curServiceId);
        js.Add("roleId", SingletonTemplate<PlayerInfo>.Singleton.roleId);
        return js.toJson();
    }
}
