/*
 * Child window that shows the server list passed as its parameter in a vertical grid. Above it, a
 * one-cell horizontal strip shows the entry whose "id" matches ServiceListManager's last server
 * id. onShow builds the grid and captures that matching entry, then creatMyService builds the
 * strip from it. Both template cells are hidden after cloning, so only the created cells stay
 * visible.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using Data;
using Data.Beans;

public class WindowMyServiceList : BaseUIChildWindow
{
    private SampleContainer mContainerHorizon;
    private GameObject mCellMyServiceInfo;
    private SampleContainer mContainerGridVertical;
    private GameObject mCellServiceInfo;

    List<Hashtable> serviceList;

    Hashtable lastServiceData;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        // Components are fetched by index, so this order must match the window's component list.
        mContainerHorizon = getComponent<SampleContainer>(0);
        mCellMyServiceInfo = getGameobject(1);
        mContainerGridVertical = getComponent<SampleContainer>(2);
        mCellServiceInfo = getGameobject(3);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerHorizon = null;
        mCellMyServiceInfo = null;
        mContainerGridVertical = null;
        mCellServiceInfo = null;

    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // Without a parameter, serviceList keeps whatever it held from an earlier show.
        if (mWinParam != null)
        {
            serviceList = mWinParam as List<Hashtable>;
        }
        // An empty list hides the grid template and returns before creatMyService, leaving the
        // strip template untouched.
        if (serviceList.Count == 0)
        {
            mCellServiceInfo.SetActive(false);
            return;
        }
        List<SampleCell> list = new List<SampleCell>();
        foreach (var item in serviceList)
        {
            // The entry's "id" string is compared with the last server id. If several entries
            // match, the last one seen wins.
            if (!SingletonTemplate<ServiceListManager>.Singleton.lastServiceID.isNullOrEmpty())
                if (item.HashToString("id") == SingletonTemplate<ServiceListManager>.Singleton.lastServiceID)
                {
                    lastServiceData = item;
                }
            var cellData = SampleCell.create<CellServerListItem>(mCellServiceInfo, this, null, item);
            list.Add(cellData);
        }

        mContainerGridVertical.setDatas(list);
        mContainerGridVertical.display();
        // The template is hidden after display so that it does not appear as an extra row.
        mCellServiceInfo.SetActive(false);

        creatMyService();
    }

    void creatMyService()
    {
        // With no last id, or no matching entry in this list, only the strip template is hidden.
        if (SingletonTemplate<ServiceListManager>.Singleton.lastServiceID.isNullOrEmpty() || lastServiceData == null)
        {
            mCellMyServiceInfo.SetActive(false);
            return;
        }
        List<SampleCell> list = new List<SampleCell>();
        var cellData = SampleCell.create<CellServerListItem>(mCellMyServiceInfo, this, null, lastServiceData);
        list.Add(cellData);
        mContainerHorizon.setDatas(list);
        mContainerHorizon.display();
        mCellMyServiceInfo.SetActive(false);
    }

}
