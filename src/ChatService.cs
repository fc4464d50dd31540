using System;
using System.Collections.Generic;
using UnityEngine;
using Message;
using UnityEngine.Events;
using ServerReplyHandler = QFramework.Common.CrossThreadQueue.ServerReplyHandler;

/// <summary>
/// Client-side chat store: keeps up to 20 recent messages per channel or private peer, up to 5
/// unread per sender, a rolling list of up to 5 messages for the main scene, and the tab list shown
/// in the chat window.
/// </summary>
public class ChatService : BaseService<ChatService>
{
	public const long WORLD_TAG = (long)ChatTagType.World;
	public const long TEAM_TAG = (long)ChatTagType.Team;
	/// <summary>
	/// Id of the selected chat tab; it starts at 10000, the key world chat uses in chatListMap.
	/// </summary>
	XProperty<long> mIndexForTag = new XProperty<long>(10000);

	//当前聊天类型·
	public XProperty<ChatType> chatType = new XProperty<ChatType>(ChatType.WORLD);

	//聊天内容集合(每个聊天类型20条)
	Dictionary<long,List<ChatCellData>> chatListMap = new Dictionary<long, List<ChatCellData>>();

	//未读聊天集合
	public Dictionary<long, List<ChatCellData>> unReadChatMap = new Dictionary<long, List<ChatCellData>>();

	//聊天界面的标签(屏蔽公会使用，目前仅支持世界和组队，如果加入公会，公会是类似标签)
	public List<ChatTagData> chatTagList = new List<ChatTagData>();


	//玩家收到从服务器发来的上线后所有聊天内容
	public List<ResChatInfoRes> chatDataListInMainScene = new List<ResChatInfoRes>();

	/// <summary>
	/// Each handler is removed before it is added, so calling initService again does not register
	/// the same handler twice.
	/// </summary>
	public override void initService ()
	{
		base.initService ();
		//系统消息
		removeMsgReceiver<ResSystemInfo> (new ServerReplyHandler (resSystemInfo));
		removeMsgReceiver<ResChatInfoRes> (new ServerReplyHandler (resChatInfoRes));

		addMsgReceiver<ResSystemInfo> (new ServerReplyHandler (resSystemInfo));
		addMsgReceiver<ResChatInfoRes> (new ServerReplyHandler (resChatInfoRes));
	}

	public override void clear (BaseEvent evt)
	{
		base.clear (evt);
		chatListMap.Clear ();
		chatDataListInMainScene.Clear ();
		unReadChatMap.Clear ();
		chatTagList.Clear ();
	}

	//发送聊天内容
	public void reqSendChatInfo(ChatType type,ChatCellData data)
	{
		ReqSendChatInfo req = new ReqSendChatInfo ();
		req.type = type;
		req.data = data;
		sendMessage<ReqSendChatInfo> (req);
	}

	//聊天已读
	public void reqChatRead()
	{
		ReqChatRead req = new ReqChatRead ();
		sendMessage<ReqChatRead> (req);
	}

	#region 消息接收
	/// <summary>
	/// NORMAL, WARN, ERR and UP all show the same two-second tip; RUNHORSE goes to the rolling
	/// notice and POPWINDOW to a modal. Any other type is dropped.
	/// </summary>
	private void resSystemInfo(RMessage msg)
	{
		ResSystemInfo info = msg.deserialize<ResSystemInfo> ();
		string content = info.content;
		switch (info.type) {
		case ServiceTipType.NORMAL:
			openTipWindow(content);
			break;
		case ServiceTipType.WARN:
			openTipWindow(content);
			break;
		case ServiceTipType.ERR:
			openTipWindow(content);
			break;
		case ServiceTipType.RUNHORSE:
			openRollNoticeWin(content);
			break;
		case ServiceTipType.UP:
			openTipWindow(content);
			break;
		case ServiceTipType.POPWINDOW:
			openPopWindow(content);
			break;
		default:
			break;
		}
	}

	private void openTipWindow(string content)
	{
		SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(content,2.0f);
	}
	/// <summary>
	/// Forced logout is detected only by matching this text in the notice; a POPWINDOW notice
	/// without it shows nothing. The connection is closed and the stored player code deleted before
	/// the dialog opens, and both buttons return to the login scene.
	/// </summary>
	private void openPopWindow(string content)
	{
		//临时判断Service消息的内容
		if (content.Contains("该帐号在其他设备登录")) {
			SingletonTemplate<ConnectManager>.Singleton.Close();
			SingletonTemplate<LoginManager>.Singleton.deletePlayerCode();
			SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(content,()=>{
				SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene",GameManager.GameState.Login);
			},()=>{
				SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene",GameManager.GameState.Login);
			},"确定","取消","提示");
			return;
		}
	}

	public void openRollNoticeWin(string content)
	{
		SingletonTemplate<PublicWindowManager>.Singleton.openRollNoticeWin (content);
	}

	/// <summary>
	/// Messages from blacklisted senders are dropped before any list is touched. playerData is read
	/// here with no null check, so a message without it throws before the private-chat check
	/// further down.
	/// </summary>
	private void resChatInfoRes(RMessage msg)
	{
		ResChatInfoRes res = msg.deserialize<ResChatInfoRes> ();
		ChatCellData data = res.data;
		if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyBlack (data.playerData.roldId)) {
			return;
		}
		disposeResChatInfo (res);
		disposeChatDataInMainScene (res);
		disposePlayerUrlHead (data);

		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (101042, null);
	}
	#endregion

	#region 数据处理
	/// <summary>
	/// World and team chat share chatListMap with private chat under the fixed keys 10000 and
	/// 20000, so these values must never match a role id. GROUP messages are not stored here, and
	/// the method for them below is never called.
	/// </summary>
	private void disposeResChatInfo(ResChatInfoRes res)
	{
		switch (res.type)
		{
		// On append, a list that grows past 20 drops its oldest entry; a new list starts with a
		// single message.
		case ChatType.WORLD:
			if(chatListMap.ContainsKey(10000))
			{
				chatListMap [10000].Add (res.data);
				//集合长度大于20时，移除第0个
				if (chatListMap [10000].Count > 20) {
					chatListMap [10000].RemoveAt (0);
				}
			}
			else
			{
				List<ChatCellData> list = new List<ChatCellData> ();
				list.Add (res.data);
				chatListMap.Add (10000,list);
			}
			break;
		case ChatType.TEAM:
			if(chatListMap.ContainsKey(20000))
			{
				chatListMap [20000].Add (res.data);
				if (chatListMap [20000].Count > 20) {
					chatListMap [20000].RemoveAt (0);
				}
			}
			else
			{
				List<ChatCellData> list = new List<ChatCellData> ();
				list.Add (res.data);
				chatListMap.Add (20000,list);
			}
			break;
		case ChatType.PRIVATE:
			disposePrivateChat (res.data);
			break;
		case ChatType.GROUP:
			break;
		default:
			break;
		}
	}

	//处理私聊接收的聊天内容
	private void disposePrivateChat(ChatCellData data)
	{
		//数据不全，那么不进行处理
		if (data.toData == null || data.playerData == null) {
			return;
		}

		if (data.playerData.roldId == SingletonTemplate<PlayerInfo>.Singleton.roleId) {//自己发的消息
			//存消息
			if(chatListMap.ContainsKey(data.toData.toRoleId))//有的话就直接存
			{
				chatListMap [data.toData.toRoleId].Add (data);
				if (chatListMap [data.toData.toRoleId].Count > 20) {
					chatListMap [data.toData.toRoleId].RemoveAt (0);
				}

			}
			else//没有的话就 创建消息列表，创建标签
			{
				List<ChatCellData> list = new List<ChatCellData> ();
				list.Add (data);
				chatListMap.Add (data.toData.toRoleId,list);
				//创建标签
				addChatTagData (setChatTagData(data.toData.toRoleId,data.toData.toName,data.toData.headId,1,data.toData.toRankValue,data.toData.headUrl,data.toData.headType));
			}
		} else if (data.toData.toRoleId == SingletonTemplate<PlayerInfo>.Singleton.roleId) {//别人发的消息给我
			//存一个未读的消息
			//存消息
			if(unReadChatMap.ContainsKey(data.playerData.roldId))
			{
				unReadChatMap [data.playerData.roldId].Add (data);
				// The unread list for each sender holds no more than 5 messages; older ones are
				// dropped.
				if (unReadChatMap [data.playerData.roldId].Count > 5) {
					unReadChatMap [data.playerData.roldId].RemoveAt (0);
				}
			}
			else
			{
				List<ChatCellData> list = new List<ChatCellData> ();
				list.Add (data);
				unReadChatMap.Add (data.playerData.roldId,list);
			}
			if (chatListMap.ContainsKey (data.playerData.roldId)) {
				chatListMap [data.playerData.roldId].Add (data);
				if (chatListMap [data.playerData.roldId].Count > 20) {
					chatListMap [data.playerData.roldId].RemoveAt (0);
				}
			} else {
				List<ChatCellData> list = new List<ChatCellData> ();
				list.Add (data);
				chatListMap.Add (data.playerData.roldId,list);
				//创建标签
				addChatTagData (setChatTagData(data.playerData.roldId,data.playerData.name,data.playerData.headId,1,data.playerData.rankValue,data.toData.headUrl,data.toData.headType));
			}
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_SIGN_CHAT, null);
		}
	}

	//处理公会接收的聊天内容
	private void disposeGroupChat(ChatCellData data)
	{
		//数据为空，不进行处理
		if (data.groupData == null) {
			return;
		}
		if(chatListMap.ContainsKey(data.groupData.roomId))
		{
			chatListMap [data.groupData.roomId].Add (data);
			if (chatListMap [data.groupData.roomId].Count > 20) {
				chatListMap [data.groupData.roomId].RemoveAt (0);
			}

		}
		else
		{
			List<ChatCellData> list = new List<ChatCellData> ();
			list.Add (data);
			chatListMap.Add (data.groupData.roomId,list);
			//创建标签
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_GUILD_CHAT, null);
		}
	}

	/// <summary>
	/// Keeps the last 5 text messages for the main scene. Voice messages are skipped. Because
	/// trimming happens before the add, the list never holds more than 5.
	/// </summary>
	private void disposeChatDataInMainScene(ResChatInfoRes res)
	{
		//除了公会和其他群组以外的其他聊天内容
		if (res.type != ChatType.GUILD && res.type != ChatType.GROUP) {
			if (res.data.voice != null) {
				return;
			}
			if (chatDataListInMainScene.Count >= 5) {
				chatDataListInMainScene.RemoveAt (0);
			}

			chatDataListInMainScene.Add (res);
		}
	}

	/// <summary>
	/// A head photo is requested only for senders who are not me, not my friend, and have a nonzero
	/// headType.
	/// </summary>
	private void disposePlayerUrlHead(ChatCellData data)
	{
		if (data.playerData.roldId == SingletonTemplate<PlayerInfo>.Singleton.roleId) {
			return;
		}
		if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend (data.playerData.roldId)) {
			return;
		}
		if (data.playerData.headType == 0) {
			return;
		}


		//不是自己，不是好友,请求服务器的链接ID
		SingletonTemplate<OtherPlayerUrlHeadManager>.Singleton.RequesLoadHttpPhoto (data.playerData.roldId, data.playerData.headUrl);
	}
	#endregion

	//根据onlyId得到聊天的聊天列表
	public List<ChatCellData> getChatListByOnlyId(long onlyID)
	{
		if (chatListMap.ContainsKey (onlyID)) {
			return chatListMap[onlyID];
		} else {
			return new List<ChatCellData> ();
		}
	}

	//得到聊天集合map
	public Dictionary<long, List<ChatCellData>> getchatListMap()
	{
		return chatListMap;
	}

	//获取标签的数量，用于刷新聊天窗口的位置
	public int getChatListNum()
	{
		return chatListMap.Count;
	}

	public void setIndexForTag(long id)
	{
		mIndexForTag.setProperty (id);
	}

	public long getIndexForTag()
	{
		return mIndexForTag.getProperty ();
	}

	public XProperty<long> getIndexProperty {
		get{ return mIndexForTag; }
	}

	/// <summary>
	/// Opens the chat window only if it is not already open, then selects the peer's tab and
	/// switches to private chat. The tab is added only if one with the same id is missing.
	/// </summary>
	public void openPrivateChat(ChatTagData data)
	{
		if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen ("WindowMainChat")) {
			SingletonTemplate<WindowManager>.Singleton.open ("WindowMainChat", null, UILayout.Center, UILayer.Popup);
		}

		setIndexForTag (data.id);
		chatType.setProperty (ChatType.PRIVATE);
		addChatTagData (data);
	}

	#region chatTag 标签处理函数
	/// <summary>
	/// Tab ids are unique: a duplicate id is ignored and sends no event.
	/// </summary>
	private void addChatTagData(ChatTagData data)
	{
		if (!isHaveDataInChatTagList (data.id)) {
			chatTagList.Add (data);
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_GUILD_CHAT, null);
		}
	}

	private bool isHaveDataInChatTagList(long id)
	{
		foreach (var item in chatTagList) {
			if (item.id == id) {
				return true;
			}
		}
		return false;
	}

	//获得聊天标签
	public ChatTagData getChatTagData(long id)
	{
		foreach (var item in chatTagList) {
			if (item.id == id) {
				return item;
			}
		}
		return null;
	}

	//移除聊天标签
	public void removeChatTagData(long id)
	{
		//移除项聊天标签
		for (int i = chatTagList.Count - 1; i >= 0; i--) {
			if (chatTagList [i].id == id) {
				chatTagList.Remove (chatTagList [i]);
				i--;
				break;
			}
		}
		//移除项聊天记录
		chatListMap.Remove (id);

		setIndexForTag (10000);
		chatType.setProperty (ChatType.WORLD);

		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_GUILD_CHAT, null);
	}
	public ChatTagData setChatTagData(long id,string name,int headId,int state,int rank,string headUrl,int headType)
	{
		ChatTagData data = new ChatTagData(id,name,headId,state,rank,headUrl,headType);
		return data;
	}
	#endregion
}


public class ChatTagData
{
	public long id;
	public string name;
	/// <summary>
	/// 0 closed, 1 shown; every tab created in this file uses 1.
	/// </summary>
	public int state;// 0关闭，1显示
	public int headId;
	public int rankValue;
	public string headUrl;
	public int headType;

	public ChatTagData(long id,string name,int headId,int state,int rank,string headUrl,int headType)
	{
		this.id = id;
		this.name = name;
		this.headId = headId;
		this.state = state;
		this.rankValue = rank;
		this.headUrl = headUrl;
		this.headType = headType;
	}
}
