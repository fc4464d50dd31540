/*
 * Handles player-profile traffic between client and server: initService attaches a receiver for
 * each reply type, and the req methods build and send the matching requests. Replies are routed
 * three ways. Edits to name, signature, sex, head and hero level are written into
 * PlayerInfo.Singleton. Lookups of player info, battle reports, hero reports and simple info are
 * published through XProperty fields. Voice-upload and code-redemption results go out as GED
 * events carrying only the result field. reqPlayerInfo, reqHeroReport and reqBattleReport store a
 * callback keyed on the reply type, and the reply handler runs it after publishing the data.
 */
using Message;
using System;
using UnityEngine;

public class PlayerService : BaseService<PlayerService>
{
    public XProperty<ResLookPlayerInfo> resLookPlayerInfo = new XProperty<ResLookPlayerInfo>();
    public XProperty<ResBattleReport> resBattleReportInfo = new XProperty<ResBattleReport>();
    public XProperty<ResHeroReport> resHeroReportInfo = new XProperty<ResHeroReport>();
    public XProperty<ResSimpleInfo> obs_resSimpleInfo = new XProperty<ResSimpleInfo>();
    public int chooseHeadId = 0;

    public override void initService()
    {
        // The base setup runs before the receivers are attached.
        base.initService();

        // Each receiver is removed before it is added so a repeated initService does not stack
        // duplicate handlers.
        removeMsgReceiver<ResChangePlayerName>(resChangePlayerName);
        addMsgReceiver<ResChangePlayerName>(resChangePlayerName);

        removeMsgReceiver<ResChangePlayerSignature>(resChangePlayerSignature);
        addMsgReceiver<ResChangePlayerSignature>(resChangePlayerSignature);

        removeMsgReceiver<ResChangePlayerSex>(resChangeSex);
        addMsgReceiver<ResChangePlayerSex>(resChangeSex);

        removeMsgReceiver<ResLookPlayerInfo>(resPlayerInfo);
        addMsgReceiver<ResLookPlayerInfo>(resPlayerInfo);

        removeMsgReceiver<ResUploadVoice>(resUploadVoice);
        addMsgReceiver<ResUploadVoice>(resUploadVoice);
        removeMsgReceiver<ResChangeHeadId>(resChangeHeadId);
        addMsgReceiver<ResChangeHeadId>(resChangeHeadId);

        removeMsgReceiver<ResPveGoldRemain>(resPveGoldRemain);
        addMsgReceiver<ResPveGoldRemain>(resPveGoldRemain);

        removeMsgReceiver<ResHeroReport>(resHeroReport);
        addMsgReceiver<ResHeroReport>(resHeroReport);

        removeMsgReceiver<ResBattleReport>(resBattleReport);
        addMsgReceiver<ResBattleReport>(resBattleReport);

        removeMsgReceiver<ResUseCode>(resCDKey);
        addMsgReceiver<ResUseCode>(resCDKey);

        removeMsgReceiver<ResSimpleInfo>(resSimpleInfo);
        addMsgReceiver<ResSimpleInfo>(resSimpleInfo);

		removeMsgReceiver<ResUpdateHeroLevelInfo>(resUpdateHeroLevelInfo);
		addMsgReceiver<ResUpdateHeroLevelInfo>(resUpdateHeroLevelInfo);

        // Registers four AddStartUpWait/AddEndWait pairs with WaitData, each id passed as given.
        WaitData.Singleton.AddStartUpWait(117201);
        WaitData.Singleton.AddEndWait(117101);
        WaitData.Singleton.AddStartUpWait(117207);
        WaitData.Singleton.AddEndWait(117107);
        WaitData.Singleton.AddStartUpWait(117206);
        WaitData.Singleton.AddEndWait(117106);
        WaitData.Singleton.AddStartUpWait(117209);
        WaitData.Singleton.AddEndWait(117109);
    }

	private void resUpdateHeroLevelInfo(RMessage rMsg)
	{
		ResUpdateHeroLevelInfo info = rMsg.deserialize<ResUpdateHeroLevelInfo>();

        // Writes the server's level and exp for the given heroId into PlayerInfo's hero data.
        PlayerInfo.Singleton.playerHero.UpdateHeroLevel(info.heroId, info.level, info.exp);
        
	}

    private void resSimpleInfo(RMessage msg)
    {
        ResSimpleInfo info = msg.deserialize<ResSimpleInfo>();
        obs_resSimpleInfo.setProperty(info);
    }

    private void resPveGoldRemain(RMessage msg)
    {
        ResPveGoldRemain resInfo = msg.deserialize<ResPveGoldRemain>();
        // Stored in a static field on WindowPVE rather than published through a property.
        WindowPVE.moneyCount = resInfo.gold;
    }

    private void resPlayerInfo(RMessage msg)
    {
        ResLookPlayerInfo resInfo = msg.deserialize<ResLookPlayerInfo>();
        // The property is set before the callback runs, so the callback can read the new data from
        // resLookPlayerInfo.
        resLookPlayerInfo.setProperty(resInfo);
        executeCallback<ResLookPlayerInfo>();
    }
    private void resChangeSex(RMessage msg)
    {
        ResChangePlayerSex resInfo = msg.deserialize<ResChangePlayerSex>();
        PlayerInfo.Singleton.setPlayerSex(resInfo.sex);
    }
    private void resChangePlayerName(RMessage msg)
    {
        ResChangePlayerName resInfo = msg.deserialize<ResChangePlayerName>();
        PlayerInfo.Singleton.setPlayerName(resInfo.name);
    }
    private void resChangePlayerSignature(RMessage msg)
    {
        ResChangePlayerSignature resInfo = msg.deserialize<ResChangePlayerSignature>();
        PlayerInfo.Singleton.setPlayerSignature(resInfo.content);
    }
    private void resUploadVoice(RMessage msg)
    {
        ResUploadVoice resV = msg.deserialize<ResUploadVoice>();
        // Only the result field leaves this handler; the rest of the reply is discarded.
        GED.Singleton.ED.dispatchEvent(101030, resV.result);
    }
    private void resHeroReport(RMessage msg)
    {
        ResHeroReport resHeroReport = msg.deserialize<ResHeroReport>();
        // Published first and then the callback runs, in the same order as resPlayerInfo.
        resHeroReportInfo.setProperty(resHeroReport);
        executeCallback<ResHeroReport>();
    }
    private void resBattleReport(RMessage msg)
    {
        ResBattleReport resBattleReport = msg.deserialize<ResBattleReport>();
        resBattleReportInfo.setProperty(resBattleReport);
        executeCallback<ResBattleReport>();
    }
    private void resUploadHeadIcon(RMessage msg)
    {
    }
    private void resChangeHeadId(RMessage msg)
    {
        ResChangeHeadId resV = msg.deserialize<ResChangeHeadId>();
        // The head id from the reply, not the one sent, is what ends up in PlayerInfo.
        PlayerInfo.Singleton.setLocalHead(resV.headId);
    }
    private void resCDKey(RMessage msg)
    {
        ResUseCode resV = msg.deserialize<ResUseCode>();
        GED.Singleton.ED.dispatchEvent(101033, resV.result);
    }

    //发送
    public void reqPlayerInfo(long roleId,Action callback)
    {
        ReqPlayerInfo req = new ReqPlayerInfo();
        req.roleId = roleId;
        // Keyed on the reply type ResLookPlayerInfo, which is the key resPlayerInfo executes.
        addCallback<ResLookPlayerInfo>(callback);
        sendMessage(req);
    }

    public void reqChangePlayerName(string newName)
    {
        // Nothing changes locally here; PlayerInfo takes the new name only when
        // ResChangePlayerName arrives.
        ReqChangePlayerName req = new ReqChangePlayerName() {name = newName};
        sendMessage(req);
    }

    public void reqChangePlayerSignature(string content)
    {
        ReqChangePlayerSignature req = new ReqChangePlayerSignature() {content = content};
        sendMessage(req);
    }

    public void reqChangeSex()
    {
        // Carries no field; the new sex comes back in ResChangePlayerSex and is applied by
        // resChangeSex.
        ReqChangePlayerSex req = new ReqChangePlayerSex();
        sendMessage(req);
    }

    public void reqPushVoiceData(byte[] voice)
    {
        // The byte array is sent as given; the outcome returns as a GED event from resUploadVoice.
        ReqUploadVoice req = new ReqUploadVoice() {voice = voice};
        sendMessage(req);
    }

    public void reqHeroReport(long roleId, Action callBack)
    {
        ReqHeroReport req = new ReqHeroReport();
        req.roleId = roleId;
        // Keyed on ResHeroReport, the same key resHeroReport executes.
        addCallback<ResHeroReport>(callBack);
        sendMessage(req);
    }
    public void reqBattleReport(long roleId, Action callBack)
    {
        ReqBattleReport req = new ReqBattleReport();
        req.roleId = roleId;
        // Keyed on ResBattleReport, the same key resBattleReport executes.
        addCallback<ResBattleReport>(callBack);
        sendMessage(req);
    }
    public void reqUploadHeadIcon(string url)
    {
        ReqUploadHeadIcon req = new ReqUploadHeadIcon() {headUrl = url};
        sendMessage(req);
    }
    public void reqLocalHead(int headId)
    {
        ReqChangeHeadId req = new ReqChangeHeadId() {headId = headId};
        sendMessage(req);
    }
    public void reqCDKey(string key)
    {
        // The code string is sent unchanged; resCDKey reports the result as a GED event.
        ReqUseCode req = new ReqUseCode() {code = key};
        sendMessage(req);
    }

    public void reqQuerySimpleInfo(long roleId)
    {
        ReqQuerySimpleInfo req = new ReqQuerySimpleInfo() {roleId = roleId};
        sendMessage(req);
    }

    public void reqUpdateMapPosition(string region,double longitude,double latitude)
    {
        ReqUpdateMapPosition msg = new ReqUpdateMapPosition() {latitude = latitude,longitude = longitude,region = region};
        sendMessage(msg);
    }

    public void reqEnterBackPage()
    {
        ReqEnterBackPage msg = new ReqEnterBackPage();
        sendMessage(msg);
    }

    public void reqShareSuc(int type)
    {
        ReqShareSuc msg = new ReqShareSuc();
        sendMessage(msg);
    }
}
