/*
 * Hosts two invite panels, one for this player's own invite code and one for entering or showing a
 * referrer, and routes global events to them. The panel wrappers are built in cacheComponents from
 * interface slots 1 and 2, so addListeners depends on them already existing. removeListeners
 * removes the same method references. Each show calls Init(null) on both panels.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Message;

public class WindowFriendInvite : BaseUIWindow
{
    Button mBtnClose;

    UIInviteMyCodeInfo ins_Mycode;
    UIInviteReferrerInfo ins_Referrer;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);

        UIInterface ins2_0 = getComponent<UIInterface>(1);
        UIInterface ins2_1 = getComponent<UIInterface>(2);
        ins_Mycode = new UIInviteMyCodeInfo(ins2_0, this);
        ins_Referrer = new UIInviteReferrerInfo(ins2_1, this);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;

        ins_Mycode = null;
        ins_Referrer = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        // While the window's listeners are active, invite-count changes update the code panel and
        // referrer changes update the referrer panel.
        GED.Singleton.ED.addListener(GEDEventType.reqInviteNumChanged, ins_Mycode.setInviteNum);
        GED.Singleton.ED.addListener(GEDEventType.reqHadOrInputReferrerIdChanged, ins_Referrer.setReferrerState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(GEDEventType.reqInviteNumChanged, ins_Mycode.setInviteNum);
        GED.Singleton.ED.removeListener(GEDEventType.reqHadOrInputReferrerIdChanged, ins_Referrer.setReferrerState);
    }

    protected override void onShow()
    {
        base.onShow();
        ins_Mycode.Init(null);
        ins_Referrer.Init(null);
    }

}
