/*
 * Lets the player pick a battle mode from one panel that serves both online and robot play. onShow
 * stores the window parameter in type. Each mode button checks type to choose between a
 * real-player and a robot fight type, and sends its own code with event 70000. The help and KOF
 * buttons do nothing unless type is PVP.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowModelSelect : BaseUIWindow
{
    public enum Type
    {
        /// <summary>
        /// 在线匹配
        /// </summary>
        PVP = 1,

        /// <summary>
        /// 单机匹配
        /// </summary>
        PVE = 2,
    }

    /// <summary>
    /// Set only in onShow, so the handlers read whatever the last show passed. Before the first
    /// show it holds the default 0, which matches no named member and is handled like any non-PVP
    /// value.
    /// </summary>
    protected Type type;

    protected override void cacheComponents()
    {
        base.cacheComponents();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btn_help", OnClickHelp);
        addButtonListener("btn_1v1", OnClick1V1);
        addButtonListener("btn_kof", OnClickKof);
        addButtonListener("btn_3v3", OnClick3V3);
        addButtonListener("btn_random", OnClickRandom);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // The unbox requires mWinParam to hold a Type or its underlying int. A null parameter or
        // any other type throws here.
        type = (Type)mWinParam;
    }

    private void OnClickClose()
    {
        onClose();
    }

    private void OnClickHelp()
    {
        if (type == Type.PVP)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openHelpExplainWin("标题", "我是内容");
        }
    }

    private void OnClick1V1()
    {
        // Any type other than PVP, including PVE, takes the robot branch.
        if (type == Type.PVP)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20102);
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.Solo);
        }
        else
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20403);
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.SoloRobot);
        }
    }

    /// <summary>
    /// Has no robot branch, so a non-PVP click does nothing.
    /// </summary>
    private void OnClickKof()
    {
        if(type == Type.PVP)
        {
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.KOF);
        }
    }

    private void OnClick3V3()
    {
        if (type == Type.PVP)
        {
            // PVP 3v3 goes through the team service with false, rather than through a MapService
            // match request.
            SingletonTemplate<TeamService>.Singleton.reqStartTeam(false);
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20103);
        }
        else
        {
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.TeamRobot);
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20404);
        }
    }

    private void OnClickRandom()
    {
        if (type == Type.PVP)
        {
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.ChaosFight);
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20104);
        }
        else
        {
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.ChaosFightRobot);
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, 20405);
        }
    }

}
