using Data.Beans;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Time-box window. It binds one UITimeBoxUnit per open slot from TimeBoxData, plus a UITimeBoxList
/// for stored boxes, and keeps them current through five data events and a timer callback. These
/// are registered in addListeners and dropped in removeListeners. An open request is sent to
/// BoxService only when a slot is free. The buttons open the PVP mode window or reload the UI scene
/// on WindowPopoLevelup, each also dispatching a BI event.
/// </summary>
public class WindowTimeBox : BaseUIWindow
{
    List<UITimeBoxUnit> units;
    UITimeBoxList boxList;
    public static t_boxBean curOpenBox;

    public WindowTimeBox()
    {

    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        units = new List<UITimeBoxUnit>();
        TimeBoxOpenUnit[] v_array = SingletonTemplate<TimeBoxData>.Singleton.GetTimeBoxOpenUnits();
        for (int i = 0; i < v_array.Length; i++)
        {
            // Slot objects are named from ins_item1 upward, so the prefab needs one object per
            // open unit that TimeBoxData returns.
            UIInterface ins = getComponent<UIInterface>("ins_item" + (i + 1));
            UITimeBoxUnit unit = new UITimeBoxUnit(ins);
            units.Add(unit);
            unit.Init(v_array[i]);
        }
        boxList = new UITimeBoxList(getComponent<UIInterface>("ins_BottomContent"), this);
    }
    protected override void clearComponents()
    {
        base.clearComponents();
        units.Clear();
        boxList = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btnGetBox", OnClick_GetBox);
        addButtonListener("btnPopoLevelup", OnClick_PopoLevelUp);

        SingletonTemplate<GED>.Singleton.ED.addListener((int)e_DataEvent.Client_boxRemove, RemoveBox);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)e_DataEvent.Client_boxOpengAskBox, ClickBox);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)e_DataEvent.Client_boxAdd, AddBox);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)e_DataEvent.Client_boxUpdate, UpdateBox);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)e_DataEvent.Client_boxOpenLeftTimeUpdate, UpdateTimeBox);
        SingletonTemplate<TimeBoxData>.Singleton.AddTimerAction(Timer);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        // Each listener added in addListeners is removed here with the same handler, so the two
        // lists must change together.
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)e_DataEvent.Client_boxRemove, RemoveBox);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)e_DataEvent.Client_boxOpengAskBox, ClickBox);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)e_DataEvent.Client_boxAdd, AddBox);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)e_DataEvent.Client_boxUpdate, UpdateBox);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)e_DataEvent.Client_boxOpenLeftTimeUpdate, UpdateTimeBox);

        SingletonTemplate<TimeBoxData>.Singleton.RemoveTimerAction();
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
    }

    void OnClick_GetBox()
    {
        SingletonTemplate<WindowManager>.Singleton.open("WindowModelSelect", WindowModelSelect.Type.PVP);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)e_DataEvent.BI, (int)e_BI_ClickTarget.Client_GetBox);
    }

    void OnClick_PopoLevelUp()
    {
        // The target window name reaches the scene load in a hashtable under the key ui.
        Hashtable hash = new Hashtable();
        hash.Add("ui", WinNames.WindowPopoLevelup);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, hash);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)e_DataEvent.BI, (int)e_BI_ClickTarget.Client_PopoLevelUp);
    }

    void ClickBox(BaseEvent e)
    {
        int boxId = (int)e.Data;

        // With no free slot, a tip is shown and no request is sent.
        TimeBoxOpenUnit emptyUnit = GetEmptyUnit();
        if (emptyUnit == null)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openUpTipWindow("没有空的宝箱位置");
            return;
        }
        SingletonTemplate<BoxService>.Singleton.reqStartOpen(boxId);
    }

    void RemoveBox(BaseEvent e)
    {
        boxList.RemoveBox(e.Data as TimeBoxItem);
    }

    void AddBox(BaseEvent e)
    {
        boxList.AddBox(e.Data as TimeBoxItem);
    }

    void UpdateBox(BaseEvent e)
    {
        boxList.UpdateBox(e.Data as TimeBoxItem);
    }

    void UpdateTimeBox(BaseEvent e)
    {
        int boId = (int)e.Data;
        // The event data is a 1-based slot id, so 1 maps to units[0]; ids past the slot count are
        // ignored.
        boId--;
        if (boId >= units.Count) return;
        TimeBoxOpenUnit tUnit = SingletonTemplate<TimeBoxData>.Singleton.GetTimeBoxOpenUnit(boId);
        if (tUnit == null) return;
        units[boId].Init(tUnit);
        // A sound plays only when the refreshed slot now holds a box.
        if (units[boId].unitData.boxId != 0)
        {
            playUIAudio((int)e_audioType.UIStartOpenBox);
        }
    }

    TimeBoxOpenUnit GetEmptyUnit()
    {
        // Returns the first slot whose IsAppBox is true, or null when none is.
        foreach (var item in units)
        {
            if (item.unitData.IsAppBox())
            {
                return item.unitData;
            }
        }
        return null;
    }

    void Timer()
    {
        // Returns if the slots were never built; only slots with time left are ticked.
        if (units == null) return;
        for (int i = 0; i < units.Count; i++)
        {
            UITimeBoxUnit item = units[i];
            if (item.unitData.boxOpenLeftTime > 0)
            {
                item.Timer();
            }
        }
    }
}
