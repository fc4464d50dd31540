/*
 * Keeps the client's copy of the friend, hidden-lover, blacklist and pending-request lists, plus
 * invite and free-gold state, in step with the server. initService registers one handler per
 * response type. The full ResFriendInfo snapshot replaces the lists, and later add or remove
 * responses edit them by roleId, each followed by a GED event so views can refresh. Request
 * methods build a message and send it; some also fire a UI event, and accepting a request also
 * edits reqAddList at once. The query helpers scan the lists by roleId, so they need the snapshot
 * to have arrived first.
 */
using Data;
using Message;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Payload for the player-state event that resUpdatePlayerState fires, pairing a role id with its
/// new state code.
/// </summary>
public class FriendGameState
{
	public long roleId;
	public int state;

	public FriendGameState(long roleId, int state)
	{
		this.roleId = roleId;
		this.state = state;
	}
}

public class FriendService : BaseService<FriendService>
{
	/// <summary>
	/// Each list is replaced wholesale by resFriendInfo and stays null until that first snapshot
	/// arrives.
	/// </summary>
	private List<PlayerForFriendInfo> friendList;

	private List<PlayerForFriendInfo> hiddenLover;

	private List<PlayerForFriendInfo> blackList;

	/// <summary>
	/// Incoming friend requests. reqAccepetFriendOnekey also edits this list locally, before the
	/// server replies.
	/// </summary>
	public List<PlayerForFriendInfo> reqAddList;

	public long introducerId;

	public int inviteNum;

	/// <summary>
	/// Ids of invite rewards already collected, as read by getAwardListIsGet.
	/// </summary>
	public List<int> awardList;

	/// <summary>
	/// Role ids this player has already sent free gold to. The list comes from the snapshot, and
	/// resSendGoldResult appends to it without checking for duplicates.
	/// </summary>
	public List<long> getFreeGoldRole;

	public override void initService()
	{
		base.initService();
		// Every handler is removed and then re-added, so repeated initService calls do not stack
		// duplicate receivers.
		this.removeMsgReceiver<ResFriendInfo>(resFriendInfo);
		this.addMsgReceiver<ResFriendInfo>(resFriendInfo);
		this.removeMsgReceiver<ResBlackPeopleData>(resBlackPeopleData);
		this.addMsgReceiver<ResBlackPeopleData>(resBlackPeopleData);
		this.removeMsgReceiver<ResFriendData>(resFriendData);
		this.addMsgReceiver<ResFriendData>(resFriendData);
		this.removeMsgReceiver<ResHiddenLoverData>(resHiddenLoverData);
		this.addMsgReceiver<ResHiddenLoverData>(resHiddenLoverData);
		this.removeMsgReceiver<ResUpdatePlayerState>(resUpdatePlayerState);
		this.addMsgReceiver<ResUpdatePlayerState>(resUpdatePlayerState);
		this.removeMsgReceiver<ResFriendAddData>(resFriendAddData);
		this.addMsgReceiver<ResFriendAddData>(resFriendAddData);
		this.removeMsgReceiver<ResSendGoldResult>(resSendGoldResult);
		this.addMsgReceiver<ResSendGoldResult>(resSendGoldResult);
		this.removeMsgReceiver<ResInviteInfo>(resInviteInfo);
		this.addMsgReceiver<ResInviteInfo>(resInviteInfo);
		this.removeMsgReceiver<ResInviteReward>(resInviteReward);
		this.addMsgReceiver<ResInviteReward>(resInviteReward);
		this.removeMsgReceiver<ResAddInviter>(resAddInviter);
		this.addMsgReceiver<ResAddInviter>(resAddInviter);
	}

	/// <summary>
	/// Empties the lists in place rather than nulling them, so later add or remove handlers still
	/// have a list to edit.
	/// </summary>
	public override void clear(BaseEvent evt)
	{
		base.clear(evt);
		friendList.Clear();
		blackList.Clear();
		hiddenLover.Clear();
		reqAddList.Clear();
	}

	private void resFriendInfo(RMessage rMsg)
	{
		ResFriendInfo resFriendInfo = rMsg.deserialize<ResFriendInfo>();
		friendList = resFriendInfo.friends;
		hiddenLover = resFriendInfo.hiddenLovers;
		reqAddList = resFriendInfo.reqAdds;
		getFreeGoldRole = resFriendInfo.sendGoldRoleId;
		// friendList, hiddenLover and reqAddList must be assigned before this call because
		// disFriendUrlHead reads all three; blackList is not read there.
		disFriendUrlHead();
		blackList = resFriendInfo.blackPeoples;
	}

	private void resBlackPeopleData(RMessage rMsg)
	{
		ResBlackPeopleData resBlackPeopleData = rMsg.deserialize<ResBlackPeopleData>();
		// An order of 1 adds the entry; any other value removes it by roleId, and removing a role
		// that is not in the list changes nothing.
		if (resBlackPeopleData.order == 1)
		{
			blackList.Add(resBlackPeopleData.blackPeoples);
		}
		else
		{
			removeFromFriendList(resBlackPeopleData.blackPeoples.roleId, blackList);
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101051, null);
	}

	private void resFriendData(RMessage rMsg)
	{
		ResFriendData resFriendData = rMsg.deserialize<ResFriendData>();
		if (resFriendData.order == 1)
		{
			friendList.Add(resFriendData.friend);
			SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 70102);
		}
		else
		{
			removeFromFriendList(resFriendData.friend.roleId, friendList);
			// Removing a friend also drops that role's chat tag in ChatService.
			SingletonTemplate<ChatService>.Singleton.removeChatTagData(resFriendData.friend.roleId);
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101049, null);
	}

	private void resHiddenLoverData(RMessage rMsg)
	{
		ResHiddenLoverData resHiddenLoverData = rMsg.deserialize<ResHiddenLoverData>();
		if (resHiddenLoverData.order == 1)
		{
			hiddenLover.Add(resHiddenLoverData.hiddenLover);
		}
		else
		{
			removeFromFriendList(resHiddenLoverData.hiddenLover.roleId, hiddenLover);
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101050, null);
	}

	private void resUpdatePlayerState(RMessage rMsg)
	{
		ResUpdatePlayerState resUpdatePlayerState = rMsg.deserialize<ResUpdatePlayerState>();
		// The friend list is checked first, so a role that appears in both lists only has its
		// friend entry updated.
		if (getPlayerIsMyFriend(resUpdatePlayerState.roleId))
		{
			foreach (PlayerForFriendInfo item in friendList)
			{
				if (item.roleId == resUpdatePlayerState.roleId)
				{
					item.state = resUpdatePlayerState.state;
					break;
				}
			}
		}
		else if (getPlayerIsMyHidden(resUpdatePlayerState.roleId))
		{
			foreach (PlayerForFriendInfo item2 in hiddenLover)
			{
				if (item2.roleId == resUpdatePlayerState.roleId)
				{
					item2.state = resUpdatePlayerState.state;
					break;
				}
			}
		}
		// Chat tags are updated whether or not the role is a friend or hidden lover, stopping at
		// the first matching id.
		foreach (ChatTagData chatTag in SingletonTemplate<ChatService>.Singleton.chatTagList)
		{
			if (chatTag.id == resUpdatePlayerState.roleId)
			{
				chatTag.state = resUpdatePlayerState.state;
				break;
			}
		}
		FriendGameState o = new FriendGameState(resUpdatePlayerState.roleId, resUpdatePlayerState.state);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101052, o);
	}

	private void resFriendAddData(RMessage rMsg)
	{
		ResFriendAddData resFriendAddData = rMsg.deserialize<ResFriendAddData>();
		// A request from a role that is already pending is ignored entirely: no head registration,
		// no list change and no event.
		foreach (PlayerForFriendInfo req in reqAddList)
		{
			if (req.roleId == resFriendAddData.addData.roleId)
			{
				return;
			}
		}
		// Unlike disFriendUrlHead, this registers the head without first checking for a null or
		// empty value.
		SingletonTemplate<HeadImgManager>.Singleton.addDataToList(resFriendAddData.addData.roleId, resFriendAddData.addData.userHead);
		reqAddList.Add(resFriendAddData.addData);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101053, null);
	}

	private void resInviteInfo(RMessage msg)
	{
		ResInviteInfo resInviteInfo = msg.deserialize<ResInviteInfo>();
		introducerId = resInviteInfo.otherId;
		inviteNum = resInviteInfo.inviteCount;
		awardList = resInviteInfo.awardList;
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101055, null);
	}

	private void resInviteReward(RMessage msg)
	{
		ResInviteReward resInviteReward = msg.deserialize<ResInviteReward>();
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101056, resInviteReward.rewardId);
	}

	private void resAddInviter(RMessage msg)
	{
		ResAddInviter resAddInviter = msg.deserialize<ResAddInviter>();
		introducerId = resAddInviter.referrerId;
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101057, resAddInviter.referrerId);
	}

	private void resSendGoldResult(RMessage msg)
	{
		ResSendGoldResult resSendGoldResult = msg.deserialize<ResSendGoldResult>();
		getFreeGoldRole.Add(resSendGoldResult.toRoleId);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101054, resSendGoldResult.toRoleId);
	}

	public void reqAddFriend(long roleId, string content = "")
	{
		ReqAddFriend reqAddFriend = new ReqAddFriend();
		reqAddFriend.roleId = roleId;
		reqAddFriend.description = content;
		// The tip window opens as soon as the message is sent, not when the server answers;
		// content defaults to an empty description.
		sendMessage(reqAddFriend);
		SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("已发送请求信息,等待对方通过", 2f);
	}

	public void reqAddHiddenLover(long roleId, int order)
	{
		ReqAddHiddenLover reqAddHiddenLover = new ReqAddHiddenLover();
		reqAddHiddenLover.roleId = roleId;
		reqAddHiddenLover.order = order;
		sendMessage(reqAddHiddenLover);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 70101);
	}

	public void reqSetBlackPeople(long roleId, int order)
	{
		ReqSetBlackPeople reqSetBlackPeople = new ReqSetBlackPeople();
		reqSetBlackPeople.roleId = roleId;
		reqSetBlackPeople.order = order;
		sendMessage(reqSetBlackPeople);
	}

	public void reqDeleteFriend(long roleId)
	{
		ReqDeleteFriend reqDeleteFriend = new ReqDeleteFriend();
		reqDeleteFriend.roleId = roleId;
		sendMessage(reqDeleteFriend);
	}

	public void reqAccepetFriendOnekey(long roleId, bool isAcceprt)
	{
		ReqAcceptFriendOneKey reqAcceptFriendOneKey = new ReqAcceptFriendOneKey();
		reqAcceptFriendOneKey.roleId = roleId;
		reqAcceptFriendOneKey.isAccept = isAcceprt;
		sendMessage(reqAcceptFriendOneKey);
		// The request is dropped from reqAddList at once, without waiting for a reply. 101053 is
		// the same event resFriendAddData fires when a request arrives, so request views refresh
		// in both cases.
		removeFromFriendList(roleId, reqAddList);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101053, null);
	}

	public void reqInviteReward(int id)
	{
		ReqInviteReward reqInviteReward = new ReqInviteReward();
		reqInviteReward.rewardId = id;
		sendMessage(reqInviteReward);
	}

	public void reqAddInviter(long toRoleId)
	{
		ReqAddInviter reqAddInviter = new ReqAddInviter();
		reqAddInviter.roleId = toRoleId;
		sendMessage(reqAddInviter);
	}

	public void reqSendGift(long toRoleId, int mallId, MoneyType type)
	{
		ReqSendGift reqSendGift = new ReqSendGift();
		reqSendGift.toRoleId = toRoleId;
		// sendType 0 marks a purchased gift that carries a mall item and a currency; reqSendGold
		// uses sendType 1 and leaves mallId and currencyType unset.
		reqSendGift.sendType = 0;
		reqSendGift.mallId = mallId;
		reqSendGift.currencyType = (int)type;
		sendMessage(reqSendGift);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 70103);
	}

	public void reqSendGold(long toRoleId)
	{
		ReqSendGift reqSendGift = new ReqSendGift();
		reqSendGift.sendType = 1;
		reqSendGift.toRoleId = toRoleId;
		sendMessage(reqSendGift);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 70104);
	}

	/// <summary>
	/// This lookup and the three after it are linear scans by roleId, and they throw if their list
	/// has not yet been set by a snapshot.
	/// </summary>
	public bool getPlayerIsMyFriend(long roleId)
	{
		foreach (PlayerForFriendInfo friend in friendList)
		{
			if (friend.roleId == roleId)
			{
				return true;
			}
		}
		return false;
	}

	public bool getPlayerIsMyHidden(long roleId)
	{
		foreach (PlayerForFriendInfo hiddenLove in hiddenLover)
		{
			if (hiddenLove.roleId == roleId)
			{
				return true;
			}
		}
		return false;
	}

	public bool getPlayerIsMyBlack(long roleId)
	{
		foreach (PlayerForFriendInfo black in blackList)
		{
			if (black.roleId == roleId)
			{
				return true;
			}
		}
		return false;
	}

	public bool getPlayerIsOnMyAddList(long roleId)
	{
		foreach (PlayerForFriendInfo req in reqAddList)
		{
			if (req.roleId == roleId)
			{
				return true;
			}
		}
		return false;
	}

	public bool getMyFriendIsOnline(long roleId)
	{
		foreach (PlayerForFriendInfo friend in friendList)
		{
			if (friend.roleId == roleId)
			{
				// A friend counts as online for any state other than 4, and a role that is not in
				// friendList is reported as not online.
				if (friend.state != 4)
				{
					return true;
				}
				return false;
			}
		}
		return false;
	}

	public void removeFromFriendList(long roleId, List<PlayerForFriendInfo> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			// Only the first entry with the roleId is removed; the loop breaks right after, so any
			// duplicates stay.
			if (list[i].roleId == roleId)
			{
				list.Remove(list[i]);
				i--;
				break;
			}
		}
	}

	/// <summary>
	/// Maps the state codes 1 to 4 to colored rich-text labels, and any other value gets the
	/// default label.
	/// </summary>
	public string getPlayerState(int state)
	{
		switch (state)
		{
		case 1:
			return "<color=#32de83>在线</color>";
		case 2:
			return "<color=#F8E984>组队中</color>";
		case 3:
			return "<color=#F8E984>游戏中</color>";
		case 4:
			return "<color=#BEBEBE>离线</color>";
		default:
			return "<color=#203b6a>未知</color>";
		}
	}

	public bool getAwardListIsGet(int id)
	{
		foreach (int award in awardList)
		{
			if (award == id)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Sorts in place and returns the live list, so callers see and can change the service's own
	/// list. Type 0 gives friends, 1 gives hidden lovers, and any other value gives the blacklist
	/// unsorted.
	/// </summary>
	public List<PlayerForFriendInfo> getListSortByOnline(int type)
	{
		if (type == 0)
		{
			friendList.Sort(SortByOnline);
			return friendList;
		}
		if (type == 1)
		{
			hiddenLover.Sort(SortByOnline);
			return hiddenLover;
		}
		return blackList;
	}

	/// <summary>
	/// Builds a JSON array by hand, with one object per friend and fixed values for the other
	/// fields. num only decides whether a comma goes before the object, so two friends give [a,b].
	/// With no friends it returns a placeholder string instead of an empty array.
	/// </summary>
	public string getFriendListToHashToJson()
	{
		if (friendList == null || friendList.Count == 0)
		{
			return "无";
		}
		string text = "[";
		int num = 0;
		foreach (PlayerForFriendInfo friend in friendList)
		{
			Hashtable hashtable = new Hashtable();
			hashtable.Add("roleid", friend.roleId);
			hashtable.Add("intimacy", 0);
			hashtable.Add("nexusid", 6);
			hashtable.Add("nexusname", "好友");
			if (num == 0)
			{
				text += hashtable.toJson();
			}
			else
			{
				text = text + "," + hashtable.toJson();
			}
			num++;
		}
		return text + "]";
	}

	/// <summary>
	/// Orders by ascending state code, so with codes 1 to 4, state 1 sorts first and state 4 last.
	/// A null on either side compares as equal.
	/// </summary>
	private int SortByOnline(PlayerForFriendInfo data1, PlayerForFriendInfo data2)
	{
		if (data1 == null || data2 == null)
		{
			return 0;
		}
		if (data1.state < data2.state)
		{
			return -1;
		}
		if (data1.state == data2.state)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Registers head images with HeadImgManager for friends, hidden lovers and pending requests,
	/// skipping entries whose userHead is null or empty.
	/// </summary>
	private void disFriendUrlHead()
	{
		if (friendList.Count != 0)
		{
			foreach (PlayerForFriendInfo friend in friendList)
			{
				if (!friend.userHead.isNullOrEmpty())
				{
					SingletonTemplate<HeadImgManager>.Singleton.addDataToList(friend.roleId, friend.userHead);
				}
			}
		}
		if (hiddenLover.Count != 0)
		{
			foreach (PlayerForFriendInfo item in hiddenLover)
			{
				if (!item.userHead.isNullOrEmpty())
				{
					SingletonTemplate<HeadImgManager>.Singleton.addDataToList(item.roleId, item.userHead);
				}
			}
		}
		// This early return only ends the method, since reqAddList is the last list handled.
		if (reqAddList.Count == 0)
		{
			return;
		}
		foreach (PlayerForFriendInfo req in reqAddList)
		{
			if (!req.userHead.isNullOrEmpty())
			{
				SingletonTemplate<HeadImgManager>.Singleton.addDataToList(req.roleId, req.userHead);
			}
		}
	}
}
