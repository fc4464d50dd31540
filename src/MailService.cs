/*
 * Keeps the client's mail list in step with the server. The req methods build and send request
 * messages. The handlers registered in initService apply each reply to mailList, then raise mail
 * events through the GED dispatcher. A full list reply replaces mailList, a new-mail reply
 * appends, and read, attachment and delete replies change or remove entries by mailId. Every
 * handler ends with GE_CLIENT_MAIL_NOTICE. The query methods below only read mailList, so their
 * results reflect whatever replies have arrived so far.
 */
using System.Collections.Generic;
using Message;
using ServerReplyHandler = QFramework.Common.CrossThreadQueue.ServerReplyHandler;

public class MailService : BaseService<MailService> 
{
	/// <summary>
	/// All handlers and queries share this list, and its entries are the MailInfo objects taken
	/// from server replies. Setting a flag on an entry changes the same object that later queries
	/// return.
	/// </summary>
	public List<MailInfo> mailList = new List<MailInfo>();

	public override void initService ()
	{
		base.initService ();
		// Each handler is removed before it is added, so a second initService call leaves one
		// registration rather than two. This holds because delegates made from the same method on
		// the same instance compare equal.
		removeMsgReceiver<ResReadMail> (new ServerReplyHandler (resReadMail));
		removeMsgReceiver<ResReceiveSingleMailAttach> (new ServerReplyHandler (resReceiveSingleMailAttach));
		removeMsgReceiver<ResMailInfoList> (new ServerReplyHandler (resMailInfoList));
		removeMsgReceiver<ResDeleteMailList> (new ServerReplyHandler (resDeleteMailList));
		removeMsgReceiver<ResNewMail> (new ServerReplyHandler (resNewMail));

		addMsgReceiver<ResReadMail> (new ServerReplyHandler (resReadMail));
		addMsgReceiver<ResReceiveSingleMailAttach> (new ServerReplyHandler (resReceiveSingleMailAttach));
		addMsgReceiver<ResMailInfoList> (new ServerReplyHandler (resMailInfoList));
		addMsgReceiver<ResDeleteMailList> (new ServerReplyHandler (resDeleteMailList));
		addMsgReceiver<ResNewMail> (new ServerReplyHandler (resNewMail));
	}

	#region 请求消息
	//读取单个邮件
	public void reqReadMail(long mailId)
	{
		ReqReadMail req = new ReqReadMail ();
		req.mailId = mailId;

		sendMessage<ReqReadMail> (req);
	}

	public void reqReceiveSingleMailAttach(long mailId)
	{
		ReqReceiveSingleMailAttach req = new ReqReceiveSingleMailAttach ();
		req.mailId = mailId;

		sendMessage<ReqReceiveSingleMailAttach> (req);
	}

	public void reqOneClickReceiveMailAttach(List<long> mailList)
	{
		ReqOneClickReceiveMailAttach req = new ReqOneClickReceiveMailAttach ();
		// Ids are copied one by one into the message's own list, so an empty input sends a request
		// with no ids.
		foreach (var item in mailList) {
			req.mailIdList.Add (item);
		}

		sendMessage<ReqOneClickReceiveMailAttach> (req);
	}

	//一键删除邮件
	public void reqOneClickDeleteMail(List<long> mailList)
	{
		ReqOneClickDeleteMail req = new ReqOneClickDeleteMail ();
		foreach(var item in mailList){
			req.mailIdList.Add (item);
		}

		sendMessage<ReqOneClickDeleteMail> (req);
	}
	#endregion

	#region 消息响应
	private void resReadMail(RMessage msg)
	{
		ResReadMail res = msg.deserialize<ResReadMail> ();

		// Only the first entry with a matching id is flagged. If the id is not in mailList,
		// nothing changes, but both events still fire.
		foreach (var item in mailList) {
			if (item.mailId == res.mailId) {
				item.isRead = true;
				break;
			}
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_READMAIL, res.mailId);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_NOTICE, null);
	}

	private void resReceiveSingleMailAttach(RMessage msg)
	{
		ResReceiveSingleMailAttach res = msg.deserialize<ResReceiveSingleMailAttach> ();

		foreach (var item in mailList) {
			if(item.mailId == res.mailId)
			{
				item.isAttachReceived = true;
				// Emptying itemList as well as setting the flag takes this mail out of
				// getItemMail, which needs both a pending attachment and at least one item.
				item.itemList.Clear ();
				break;
			}
		}

		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_READ_ATTACHT, res.mailId);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_NOTICE, null);
	}

	private void resMailInfoList(RMessage msg)
	{
		ResMailInfoList resList = msg.deserialize<ResMailInfoList> ();

		// The reply carries the whole list, so the old contents are cleared first. An empty reply
		// leaves mailList empty.
		mailList.Clear ();
		foreach (var item in resList.mailList) {
			mailList.Add (item);
		}
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_GETMAIL, null);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_NOTICE, null);
	}

	private void resDeleteMailList(RMessage msg)
	{
		ResDeleteMailList resList = msg.deserialize<ResDeleteMailList> ();

		// deleteMail runs once per id, and ids that are not present are skipped without error.
		foreach (var item in resList.mailIdList) {
			deleteMail (item);
		}

		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_GETMAIL, null);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_NOTICE, null);
	}

	private void resNewMail(RMessage msg)
	{
		ResNewMail resInfo = msg.deserialize<ResNewMail> ();
		// The mail is appended without a duplicate check, so an id already present would appear
		// twice until the next full list reply.
		mailList.Add (resInfo.newMail);

		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_GETMAIL, null);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (GameEvent.GE_CLIENT_MAIL_NOTICE, null);
	}

	//删除某条信息
	public void deleteMail(long mailId)
	{
		for (int i = 0; i < mailList.Count; i++) {
			if(mailList[i].mailId == mailId)
			{
				mailList.Remove (mailList [i]);
				// Stepping i back after a removal makes the next pass test the entry that shifted
				// into slot i. With ids [5,5,8] and mailId 5, both 5s are removed and 8 stays.
				i--;
			}
		}
	}
	#endregion

	#region 功能性函数
	public List<MailInfo> getMailListByType(int type)
	{
		List<MailInfo> list = new List<MailInfo>();
		foreach(var item in mailList)
		{
			if (item.mailType == type) {
				list.Add (item);
			}
		}
		return list;
	}
	public List<long> getReadMail()
	{
		List<long> list = new List<long> ();
		foreach (var item in mailList) {
			// A mail counts only when it is read and its attachment flag is set, so a read mail
			// with a pending attachment is left out.
			if (item.isRead && item.isAttachReceived) {
				list.Add (item.mailId);
			}
		}
		return list;
	}

	public List<long> getItemMail()
	{
		List<long> list = new List<long> ();
		foreach (var item in mailList) {
			if (!item.isAttachReceived && item.itemList.Count > 0) {
				list.Add (item.mailId);
			}
		}
		return list;
	}

	public MailInfo getMailInfoByMailId(long id)
	{
		foreach(var item in mailList){
			if (item.mailId == id) {
				return item;
			}
		}
		// Returns null when no mail has this id, so callers must check the result.
		return null;
	}

	public string getDayAgoString(int day)
	{
		switch(day)
		{
			case 0:
				return "今天";
			case 1:
				return "一天前";
			case 2:
				return "两天前";
			case 3:
				return "三天前";
			case 4:
				return "四天前";
			case 5:
				return "五天前";
			case 6:
				return "六天前";
			case 7:
				return "七天前";
			// Values above 7 and negative values reach this default, which returns the same text
			// as case 7.
			default:
				return "七天前";
		}
	}

	//好友邮件是否有未读,true红点
	public bool getFriendMailListHasUnread()
	{
		foreach (var item in mailList) {
			// Type 1 is friend mail here and type 0 is system mail in the next method. Mails of
			// any other type count only in getAllMailHasUnread.
			if (item.mailType == 1 && item.isRead == false) {
				return true;
			}
		}
		return false;
	}

	//系统邮件列表中是否有未读的
	public bool getSystemMailListHasUnread()
	{
		foreach (var item in mailList) {
			if (item.mailType == 0 && item.isRead == false) {
				return true;
			}
		}
		return false;
	}

	//全部邮件贴切外面显示
	public bool getAllMailHasUnread()
	{
		foreach (var item in mailList) {
			if (item.isRead == false) {
				return true;
			} 
		}
		return false;
	}
	#endregion
}
