/*
 * Child window that shows a player's profile details. cacheComponents wraps two UIInterface
 * components in UIFacePlayerData and UIFaceGameData, and setData, bound to
 * PlayerService.resLookPlayerInfo, hands each response to both of them. The event listeners
 * forward updates straight to methods of playerData, so playerData has to exist by the time
 * addListeners runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;

// 玩家信息详情界面
public class WindowPlayerInfo : BaseUIChildWindow
{
    //基本信息部分
    private UIFacePlayerData playerData;
    private UIFaceGameData gameData;

    protected override void cacheComponents()
    {
        base.cacheComponents();//ins_PlyerInofo
        var ifpi = getComponent<UIInterface>("ins_PlyerInofo");
        playerData = new UIFacePlayerData(ifpi);
        var ifgd = getComponent<UIInterface>("ins_FightRecord");
        gameData = new UIFaceGameData(ifgd);

    }

    protected override void clearComponents()
    {
        base.clearComponents();
        playerData = null;
        gameData = null;
    }


    protected override void addListeners()
    {
        base.addListeners();
        // Event 101050 is wired to two handlers, and deleteFriendRefush is shared by three events;
        // removeListeners mirrors every pair exactly so that no handler stays attached.
        GED.Singleton.ED.addListener(101027, playerData.updateNameAndSigna);
        GED.Singleton.ED.addListener(101032, playerData.updataHead);
        GED.Singleton.ED.addListener(101031, playerData.setVoice);
        GED.Singleton.ED.addListener(101050, playerData.setIsFollowText);
        GED.Singleton.ED.addListener(101049, playerData.deleteFriendRefush);
        GED.Singleton.ED.addListener(101050, playerData.deleteFriendRefush);
        GED.Singleton.ED.addListener(101014, playerData.deleteFriendRefush);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(101027, playerData.updateNameAndSigna);
        GED.Singleton.ED.removeListener(101032, playerData.updataHead);
        GED.Singleton.ED.removeListener(101031, playerData.setVoice);
        GED.Singleton.ED.removeListener(101050, playerData.setIsFollowText);
        GED.Singleton.ED.removeListener(101049, playerData.deleteFriendRefush);
        GED.Singleton.ED.removeListener(101050, playerData.deleteFriendRefush);
        GED.Singleton.ED.removeListener(101014, playerData.deleteFriendRefush);
    }

    protected override void onShow()
    {
        base.onShow();
        bindProperty<ResLookPlayerInfo>(PlayerService.Singleton.resLookPlayerInfo, setData);
    }
    void setData(ResLookPlayerInfo info)
    {
        playerData.Init(info);
        gameData.Init(info);
    }
}
