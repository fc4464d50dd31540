/*
 * Draws TeamService's team into three fixed slots and lists online friends who are not yet in it.
 * Both are redrawn on show and on events 101070 and 101071. onShow puts empty lists into
 * TeamService's teamList and haveBeenInvitedRoleId when they are null, because SetMembers,
 * IsMember and CellTeamFriend read them without null checks. Kick buttons call TeamService per
 * slot, and friend cells call back through onInvite. Start asks MapService for a team match, and
 * leave loads the main scene in TeamService's callback.
 */
using System;
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The 3v3 team room: the members of TeamService.teamList in three slots (the leader marked, and
/// kick buttons for the leader), online friends to invite, leave, and for the leader the start of
/// the team's match.
/// </summary>
public class WindowTeamFight : BaseUIWindow
{
    /// <summary>
    /// Slots are the prefab objects ins_member0 to ins_member2, and any member past the third is
    /// not shown.
    /// </summary>
    private const int SlotCount = 3;

    private SampleContainer mFriendList;
    private GameObject mCellFriend;
    /// <summary>
    /// Set in addListeners and cleared in removeListeners. Each friend cell is given this delegate
    /// and calls it with that friend's role id.
    /// </summary>
    private Action<long> onInvite;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mFriendList = getComponent<SampleContainer>("com_friendList");
        mCellFriend = getGameobject("cel_friend");
        mCellFriend.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mFriendList = null;
        mCellFriend = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        onInvite = OnInvite;
        addButtonListener("btn_start", OnClickStart);
        addButtonListener("btn_leave", OnClickLeave);
        SingletonTemplate<GED>.Singleton.ED.addListener(101070, OnTeamChange);
        SingletonTemplate<GED>.Singleton.ED.addListener(101071, OnTeamChange);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        onInvite = null;
        SingletonTemplate<GED>.Singleton.ED.removeListener(101070, OnTeamChange);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101071, OnTeamChange);
    }

    protected override void onShow()
    {
        base.onShow();
        TeamService team = SingletonTemplate<TeamService>.Singleton;
        if (team.teamList == null)
        {
            team.teamList = new List<TeamMemberInfo>();
        }
        if (team.haveBeenInvitedRoleId == null)
        {
            team.haveBeenInvitedRoleId = new List<long>();
        }
        SetMembers();
        SetFriends();
    }

    void OnTeamChange(BaseEvent e)
    {
        SetMembers();
        SetFriends();
    }

    void SetMembers()
    {
        TeamService team = SingletonTemplate<TeamService>.Singleton;
        long selfId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
        bool isLeader = team.leaderID == selfId;
        for (int i = 0; i < SlotCount; i++)
        {
            UIInterface slot = getComponent<UIInterface>("ins_member" + i);
            // Slot i shows teamList[i]. For example, with two members, slots 0 and 1 are filled
            // and slot 2 hides its obj_info.
            bool has = i < team.teamList.Count;
            slot.getGameobject("obj_info").SetActive(has);
            if (!has)
            {
                continue;
            }
            TeamMemberInfo member = team.teamList[i];
            slot.setText("txt_name", member.name);
            slot.setText("txt_level", "Lv." + member.level);
            SingletonTemplate<Res>.Singleton.setHead(slot.getComponent<Image>("img_head"), member.roleId, member.headIcon, member.userHead, member.headType);
            slot.getGameobject("obj_leader").SetActive(member.roleId == team.leaderID);
            GameObject kick = slot.getGameobject("btn_kick");
            // Only the leader sees kick buttons, and never on the leader's own slot.
            kick.SetActive(isLeader && member.roleId != selfId);
            // The id is captured as a value, so the button kicks the member who was shown when the
            // slot was drawn.
            long roleId = member.roleId;
            addButtonListener(kick.GetComponent<Button>(), () => SingletonTemplate<TeamService>.Singleton.reqKickTeamMember(roleId));
        }
        // Only the leader can start the match.
        getGameobject("btn_start").SetActive(isLeader);
    }

    /// <summary>
    /// Online friends who are not in the team yet.
    /// </summary>
    void SetFriends()
    {
        List<SampleCell> cells = new List<SampleCell>();
        // The order from getListSortByOnline(0) is kept. Offline friends and current members are
        // skipped.
        foreach (PlayerForFriendInfo friend in SingletonTemplate<FriendService>.Singleton.getListSortByOnline(0))
        {
            if (friend.state == (int)ChatOnLineState.offLine || IsMember(friend.roleId))
            {
                continue;
            }
            // The cell data is [friend, onInvite], which is the order CellTeamFriend reads by
            // index.
            cells.Add(SampleCell.create<CellTeamFriend>(mCellFriend, this, null, friend, onInvite));
        }
        mFriendList.setDatas(cells);
        mFriendList.display();
    }

    bool IsMember(long roleId)
    {
        // Linear scan of teamList. It needs a non-null list, which onShow ensures.
        foreach (TeamMemberInfo member in SingletonTemplate<TeamService>.Singleton.teamList)
        {
            if (member.roleId == roleId)
            {
                return true;
            }
        }
        return false;
    }

    void OnInvite(long roleId)
    {
        SingletonTemplate<TeamService>.Singleton.reqTeamInvite(roleId);
    }

    void OnClickStart()
    {
        SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.Team);
    }

    void OnClickLeave()
    {
        // The scene load waits for TeamService to run this callback.
        SingletonTemplate<TeamService>.Singleton.reqQuitTeam(() =>
        {
            SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
        });
    }
}

/// <summary>
/// A friend to invite: mDatas[0] is the PlayerForFriendInfo, mDatas[1] the invite action.
/// </summary>
public class CellTeamFriend : SampleUICell
{
    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_invite", OnClickInvite);
    }

    protected override void onShow()
    {
        base.onShow();
        PlayerForFriendInfo friend = mDatas[0] as PlayerForFriendInfo;
        setText("txt_name", friend.name);
        setText("txt_level", "Lv." + friend.level);
        SingletonTemplate<Res>.Singleton.setHead(getComponent<UnityEngine.UI.Image>("img_head"), friend.roleId, friend.headIcon, friend.userHead, friend.headType);
        // Friends already in haveBeenInvitedRoleId get no invite button. When a cell is redrawn,
        // its button state is read from that list again.
        setGameobjectActive("btn_invite", !SingletonTemplate<TeamService>.Singleton.haveBeenInvitedRoleId.Contains(friend.roleId));
    }

    void OnClickInvite()
    {
        PlayerForFriendInfo friend = mDatas[0] as PlayerForFriendInfo;
        (mDatas[1] as Action<long>)(friend.roleId);
        // Hidden at once after the invite is sent, without waiting for a team change.
        setGameobjectActive("btn_invite", false);
    }
}
