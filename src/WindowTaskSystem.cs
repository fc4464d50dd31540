/*
 * Task window with a tab for each task category. A tab selection sets tagIndex, and the bound
 * initWindow closes the current child window and opens the one for that category; NewUser opens
 * none. Red-dot tips show when a category has a finished but unclaimed task. They are refreshed on
 * show, for one category on event 101065, and for all three on event 101028.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class WindowTaskSystem : BaseUIWindow
{
    private UGUITabGroup mCom_MainTag;
    private XProperty<TaskType> tagIndex;
    private Image imgDailyTip;
    private Image imgGrowupTip;
    private Image imgActivityTip;
    private Image imgNewuserTip;
	
    protected override void cacheComponents()
    {
        base.cacheComponents();

        // Growup is the starting tab before any selection.
        tagIndex = new XProperty<TaskType>(TaskType.Growup);
        mCom_MainTag = this.getComponent<UGUITabGroup>("com_MainTag");
        // The tab group reports a plain int, which tagGroupIndex casts to TaskType, so tab order
        // must match the enum values.
        mCom_MainTag.OnSelected(tagGroupIndex);

        imgDailyTip = this.getComponent<Image>("imgDailyTip");
        imgGrowupTip = this.getComponent<Image>("imgGrowupTip");
        imgActivityTip = this.getComponent<Image>("imgActivityTip");
        imgNewuserTip = this.getComponent<Image>("imgNewuserTip");
    }
	
    protected override void clearComponents()
    {
        base.clearComponents();

        mCom_MainTag = null;
        imgDailyTip = null;
        imgGrowupTip = null;
        imgActivityTip = null;
        imgNewuserTip = null;
    }
	
    protected override void addListeners()
    {
        base.addListeners();

        // Paired with removeListeners, which detaches both handlers.
        SingletonTemplate<GED>.Singleton.ED.addListener(101065, showImgTip);
        SingletonTemplate<GED>.Singleton.ED.addListener(101028, levelUpShowTip);
    }
	
    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101065, showImgTip);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101028, levelUpShowTip);
    }

    private void showImgTip(BaseEvent e)
    {
        if (e == null)
            return;

        // The event data must be a task id. Its t_mainType picks the tip to refresh: 1 growup, 2
        // daily, 3 activity; 4 leaves every tip unchanged.
        Data.Beans.t_taskBean bean = BeanFactory.getTaskBean((int)e.Data);
        if (bean == null)
            return;
        switch (bean.t_mainType)
        {
        case 1:
            imgGrowupTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getGrowupIsAccomplish());
            break;
        case 2:
            imgDailyTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getDailyIsAccomplish());
            break;
        case 3:
            imgActivityTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getActivityIsAccomplish());
            break;
        case 4:
            break;
        }
    }

    private void levelUpShowTip(BaseEvent e)
    {
        imgGrowupTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getGrowupIsAccomplish());
        imgDailyTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getDailyIsAccomplish());
        imgActivityTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getActivityIsAccomplish());
    }

    private void setImgTip()
    {
        //判断是否显示红色提示
        imgActivityTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getActivityIsAccomplish());
        imgDailyTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getDailyIsAccomplish());
        imgGrowupTip.gameObject.SetActive(SingletonTemplate<TaskSystem>.Singleton.getGrowupIsAccomplish());
        // The new-user tab is hidden through the tip's parent, and the activity tab shows only
        // when switch 101 is on.
        imgNewuserTip.transform.parent.gameObject.SetActive(false);
        imgActivityTip.transform.parent.gameObject.SetActive(BeanFactory.getSwitch(101));
    }

    protected override void onShow()
    {
        base.onShow();
        bindProperty(tagIndex, initWindow, true);
        setImgTip();
    }

    private void initWindow(TaskType type)
    {
        // The previous child window is closed first, so only one category is shown.
        closeSpecialChildWindow();

        switch (type)
        {
        case TaskType.Growup:
            openSpecialChildWindow("WindowGrowupTask", null);
            break;
        case TaskType.Daily:
            openSpecialChildWindow("WindowDailyTask", null);
            break;
        case TaskType.Activity:
            openSpecialChildWindow("WindowActivityTask", null);
            break;
        case TaskType.NewUser:
            break;
        default:
            break;
        }
    }

    private void tagGroupIndex(int type)
    {
        tagIndex.setProperty((TaskType)type);
    }
}
