/*
 * A child window that lists activity tasks vertically and hosts the point-box strip.
 * cacheComponents creates the UIActivityPointBox, onShow fills both parts, and a refreshActivity
 * event rebuilds both through initWindow and UIActivity.initUi.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WindowActivityTask : BaseUIChildWindow
{
    private SampleContainer mContainerVertical;    
    private GameObject mCellDailyTask;
    UIActivityPointBox UIActivity;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerVertical = getComponent<SampleContainer>(0);        
        mCellDailyTask = getGameobject(1);
        UIInterface ins = getComponent<UIInterface>(2);
        UIActivity = new UIActivityPointBox(ins, this);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerVertical = null;
        mCellDailyTask = null;
        UIActivity = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        // The second handler is bound to the UIActivity instance, so that instance must already
        // exist from cacheComponents. removeListeners likewise has to run before clearComponents
        // sets it to null, or the delegate to remove cannot be formed.
        SingletonTemplate<GED>.Singleton.ED.addListener((int)AllEventType.refreshActivity, initWindow);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)AllEventType.refreshActivity, UIActivity.initUi);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)AllEventType.refreshActivity, initWindow);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)AllEventType.refreshActivity, UIActivity.initUi);
    }

    protected override void onShow()
    {
        base.onShow();
        initWindow();
        // Init caches the strip's widgets and then makes its first initUi call.
        UIActivity.Init(null);
    }

   /// <summary>
   /// The optional event argument lets this method run both as an event handler and directly from
   /// onShow.
   /// </summary>
   void initWindow(BaseEvent e = null)
    {
        ActivityTask task = SingletonTemplate<TaskSystem>.Singleton.GetTask<ActivityTask>(TaskType.Activity);
        List<TaskDataItem> items = task.GetTasksList();
        // Sorts ActivityTask's own list in place, so the stored order changes as well as the
        // displayed order.
        items.Sort(SingletonTemplate<TaskSystem>.Singleton.sortList);                       
        List<SampleCell> cells = new List<SampleCell>();
        foreach(var item in items)
        {
            SampleCell cell = SampleCell.create<CellDailyTask>(mCellDailyTask, this,
                    null, item);
            cells.Add(cell);
        }
        mCellDailyTask.SetActive(false);
        mContainerVertical.setDatas(cells);
        mContainerVertical.display();
    }
}
