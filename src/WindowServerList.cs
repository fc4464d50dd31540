/*
 * Top-level server list window. onShow copies the manager's list and splits it into recommended
 * entries (serviceState 4) and entries flagged IsHaveMe. It then binds mIndex so that each tab
 * selection opens a child window with one of the three lists. An entry can appear in both subsets.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using Data;
using Data.Beans;


/// <summary>
/// 服务器列表
/// </summary>
public class WindowServerList : BaseUIWindow
{

    Button mBtnClose;

    XProperty<int> mIndex;
    List<Hashtable> serviceList;

    List<Hashtable> recommendService;
    List<Hashtable> haveMeService;

    #region 实现

    protected override void cacheComponents()
    {
        base.cacheComponents();

        mBtnClose = getComponent<Button>(0);
        // An initial value of 2 maps to the WindowMyServiceList child in cutWindow.
        mIndex = new XProperty<int>(2);

        UGUITabGroup tabGroup = getComponent<UGUITabGroup>(1);

        // Tab clicks go through cutTag into mIndex rather than straight to cutWindow, so the bound
        // property is the single path to a child switch.
        tabGroup.OnSelected(cutTag);

        recommendService = new List<Hashtable>();
        haveMeService = new List<Hashtable>();
    }

    /// <summary>
    /// 释放组件
    /// </summary>
    protected override void clearComponents()
    {
        base.clearComponents();

        mBtnClose = null;

        // The two subsets are created in cacheComponents, so they are cleared and dropped here,
        // while serviceList may still be null.
        if (serviceList != null)
            serviceList.Clear();

        recommendService.Clear();
        haveMeService.Clear();

        haveMeService = null;
        recommendService = null;
        serviceList = null;
    }

    /// <summary>
    /// 监听
    /// </summary>
    protected override void addListeners()
    {
        base.addListeners();

        addButtonListener(mBtnClose, oncloseToLogin, true);
    }

    /// <summary>
    /// 取消监听
    /// </summary>
    protected override void removeListeners()
    {
        base.removeListeners();
    }


    protected override void onShow()
    {
        base.onShow();

        // A copy is taken so that serviceList.Clear() in clearComponents does not empty the
        // manager's own list.
        serviceList = new List<Hashtable>(SingletonTemplate<ServiceListManager>.Singleton.serviceList);
        // Entries are appended to the subsets, which are emptied only in clearComponents.
        disposeData(serviceList);

        this.bindProperty<int>(mIndex, cutWindow, true);
    }

    void disposeData(List<Hashtable> serviceList)
    {
        foreach (var item in serviceList)
        {
            disposeOtherService(item);
        }
    }

    void disposeOtherService(Hashtable data)
    {
        if (data.HashToInt("serviceState") == 4)
        {
            recommendService.Add(data);
        }

        if (data.HashToBool("IsHaveMe"))
        {
            haveMeService.Add(data);
        }
    }

    void cutTag(int index)
    {
        mIndex.setProperty(index);
    }

    void cutWindow(int index)
    {
        // The current child is closed first, so at most one list is open. An index other than 1, 2
        // or 3 leaves none open.
        closeSpecialChildWindow();
        switch (index)
        {
            case 1:
                // Tabs 1 and 3 open the same child window and pass it either the recommended
                // subset or the full list.
                openSpecialChildWindow("WindowAllServiceList", recommendService);
                break;
            case 2:
                openSpecialChildWindow("WindowMyServiceList", haveMeService);
                break;
            case 3:
                openSpecialChildWindow("WindowAllServiceList", serviceList);
                break;
        }
    }
    #endregion

    #region Event

    void oncloseToLogin()
    {
        this.onClose();
    }
    #endregion
}
