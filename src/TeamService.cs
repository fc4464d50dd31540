/*
 * Keeps client-side team state: the member list, the leader id, and the role ids recorded as
 * members join. Server replies rebuild the list and load the team scene, append a member, or
 * remove one and optionally move leadership; each change to the list is announced through GED
 * events 101070 or 101071. An invite either opens the invite window or, if that window is already
 * open, is forwarded by event, with accept and decline callbacks that send reqIsAgreeInvite.
 * teamList stays null until the first team info reply, and clear empties both lists.
 */
using Data.Beans;
using DG.Tweening;
using Message;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ServerReplyHandler = QFramework.Common.CrossThreadQueue.ServerReplyHandler;

public class TeamService : BaseService<TeamService>
{
    /// <summary>
    /// 组队列表
    /// </summary>
    public List<TeamMemberInfo> teamList;
    /// <summary>
    /// 队长
    /// </summary>
    public long leaderID;

    /// <summary>
    /// 已经被邀请的玩家列表
    /// </summary>
    public List<long> haveBeenInvitedRoleId = new List<long>();
    public TeamService()
    {
    }


    public override void initService()
    {
        base.initService();
        // The remove-then-add pairs follow the same pattern as other services, so repeated
        // initService calls do not stack handlers.
        this.removeMsgReceiver<ResTeamInfo>(new ServerReplyHandler(resTeamInfo));
        this.addMsgReceiver<ResTeamInfo>(new ServerReplyHandler(resTeamInfo));
        this.removeMsgReceiver<ResTeamInvite>(new ServerReplyHandler(resTeamInvite));
        this.addMsgReceiver<ResTeamInvite>(new ServerReplyHandler(resTeamInvite));
        this.removeMsgReceiver<ResAddTeamMember>(new ServerReplyHandler(resAddTeamNember));
        this.addMsgReceiver<ResAddTeamMember>(new ServerReplyHandler(resAddTeamNember));
        this.removeMsgReceiver<ResDeleteTeamMember>(new ServerReplyHandler(resDeleteTeamMember));
        this.addMsgReceiver<ResDeleteTeamMember>(new ServerReplyHandler(resDeleteTeamMember));
    }


    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        // The null checks cover a clear that comes before any team info reply; leaderID is left as
        // it was.
        if (teamList != null)
        {
            teamList.Clear();
        }
        if (haveBeenInvitedRoleId != null)
        {
            haveBeenInvitedRoleId.Clear();
        }
    }

    /// <summary>
    /// 服务器返回自己队里成员信息
    /// </summary>
    /// <param name="msg"></param>
    private void resTeamInfo(RMessage msg)
    {
        ResTeamInfo res = msg.deserialize<ResTeamInfo>();
        // The list is replaced by reference instead of merged, and the first member flagged
        // isLeader sets leaderID.
        teamList = res.members;
        foreach (var item in teamList)
        {
            if (item.isLeader)
            {
                leaderID = item.roleId;
                break;
            }
        }
        GameManager.Singleton.loadScene("UIScene", GameManager.GameState.BuildTeam);
    }



    /// <summary>
    /// 服务器告诉收到邀请
    /// </summary>
    /// <param name="msg"></param>
    private void resTeamInvite(RMessage msg)
    {
        ResTeamInvite res = msg.deserialize<ResTeamInvite>();
        // Only one invite window is opened; later invites go to the open window through event
        // 101072.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowFightInvite"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowFightInvite", creatInviteOrDeleteData(res.inviter), UILayout.Center, UILayer.Popup);
        }
        else
        {
            GED.Singleton.ED.dispatchEvent(101072, creatInviteOrDeleteData(res.inviter));
        }
    }

    /// <summary>
    /// 服务器返回新成员信息
    /// </summary>
    /// <param name="msg"></param>
    private void resAddTeamNember(RMessage msg)
    {
        ResAddTeamMember res = msg.deserialize<ResAddTeamMember>();
        // Entries are appended without a duplicate check, and the new member's id is also recorded
        // in haveBeenInvitedRoleId.
        teamList.Add(res.member);
        haveBeenInvitedRoleId.Add(res.member.roleId);
        GED.Singleton.ED.dispatchEvent(101071, null);
    }

    /// <summary>
    /// 服务器返回队员被T信息
    /// </summary>
    /// <param name="msg"></param>
    private void resDeleteTeamMember(RMessage msg)
    {
        ResDeleteTeamMember res = msg.deserialize<ResDeleteTeamMember>();
        removeTeamList(res.roleId);
        // A leaderId of 0 leaves leadership unchanged.
        if (res.leaderId != 0)
        {
            changeTeamLeader(res.leaderId);
        }
    }

    /// <summary>
    /// 请求完成匹配
    /// </summary>
    /// <param name="isAgain">true是再来一局请求</param>
    public void reqStartTeam(bool isAgain)
    {
        ReqStartTeam request = new ReqStartTeam();
        request.again = isAgain;
        this.sendMessage(request);
    }

    /// <summary>
    /// 请求邀请玩家组队
    /// </summary>
    public void reqTeamInvite(long roleId)
    {
        ReqTeamInvite request = new ReqTeamInvite();
        request.roleId = roleId;
        this.sendMessage(request);
    }

    /// <summary>
    /// 服务器响应是否组队
    /// </summary>
    public void reqIsAgreeInvite(long roleId, bool agree)
    {
        ReqIsAgreeInvite request = new ReqIsAgreeInvite();
        request.inviteId = roleId;
        request.agree = agree;
        this.sendMessage(request);
    }

    /// <summary>
    /// 请求退队
    /// </summary>
    public void reqQuitTeam(Action callback)
    {
        ReqQuitTeam request = new ReqQuitTeam();
        // The callback is registered under ReqQuitTeam before sending, so it is in place before
        // any reply can arrive.
        this.addCallback<ReqQuitTeam>(callback);
        this.sendMessage(request);
    }

    /// <summary>
    /// 请求T人
    /// </summary>
    public void reqKickTeamMember(long roleId)
    {
        ReqKickTeamMember request = new ReqKickTeamMember();
        request.roleId = roleId;
        this.sendMessage(request);
    }


    private void removeTeamList(long roleId)
    {
        // When the local player is the one removed, the client returns to the main scene and
        // clears both lists and chat list 20000L instead of editing the list.
        if (roleId == PlayerInfo.Singleton.roleId)
        {
            GameManager.Singleton.loadScene("UIScene", GameManager.GameState.Main);
            teamList.Clear();
            haveBeenInvitedRoleId.Clear();
            SingletonTemplate<ChatService>.Singleton.getChatListByOnlyId(20000L).Clear();
            return;
        }
        for (int i = 0; i < teamList.Count; i++)
        {
            // Only the first entry with a matching roleId is removed, then the loop stops.
            if (roleId == teamList[i].roleId)
            {
                teamList.Remove(teamList[i]);
                i--;
                break;
            }
        }
        // List.Remove drops the first matching id and does nothing if the id is absent.
        haveBeenInvitedRoleId.Remove(roleId);
        GED.Singleton.ED.dispatchEvent(101071, null);
        
    }

    private void changeTeamLeader(long newLeaderId)
    {
        // Example: with A as the old leader and B as the new one, A is unflagged and B is flagged,
        // then leaderID becomes B and event 101070 carries B.
        foreach (var item in teamList)
        {
            if (item.isLeader)
            {
                item.isLeader = false;
            }
            else if (item.roleId == newLeaderId)
            {
                item.isLeader = true;
            }
        }
        leaderID = newLeaderId;
        GED.Singleton.ED.dispatchEvent(101070, newLeaderId);
    }


    private InviteOrDeleteData creatInviteOrDeleteData(TeamMemberInfo info)
    {
        // Builds the invite window data, including accept and decline callbacks for this inviter.
        string fileCareer = "玩家[" + info.name + "]邀请你加入3V3组队游戏";
        InviteOrDeleteData data = new InviteOrDeleteData(
           info.roleId, info.name, info.headIcon, info.userHead, info.headType, info.level, "邀请加入", fileCareer, getInviteCallBack(info.roleId, true), getInviteCallBack(info.roleId, false));
        return data;
    }

    /// <summary>
    /// Each closure captures roleId, so a window's buttons always answer the invite they were built
    /// for.
    /// </summary>
    private Action getInviteCallBack(long roleId, bool isAgree)
    {
        Action action;
        if (isAgree)
        {
            action = delegate ()
            {
                reqIsAgreeInvite(roleId, true);
            };
        }
        else
        {
            action = delegate ()
            {
                reqIsAgreeInvite(roleId, false);
            };
        }
        return action;
    }

    /// <summary>
    /// 判断如果有队才敢解散
    /// </summary>
    /// <returns></returns>
    public bool isHaveTeam()
    {
        // A null or empty list counts as having no team.
        if (teamList == null || teamList.Count == 0)
        {
            return false;
        }
        return true;
    }
}
