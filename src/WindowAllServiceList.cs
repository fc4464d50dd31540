/*
 * Child window that lists servers. onShow builds one CellServerListItem for each Hashtable in the
 * list passed as the window parameter, then hands the cells to a vertical SampleContainer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/*
 * describe;服务器列表 
 */
public class WindowAllServiceList : BaseUIChildWindow {

    private SampleContainer mContainerGridVertical;
    GameObject mCellServiceInfo;

    private List<Hashtable> serviceList;

    public WindowAllServiceList()
    {

    }

    protected override void cacheComponents()
    {
        base.cacheComponents();

        mContainerGridVertical = getComponent<SampleContainer>(0);
        mCellServiceInfo = getGameobject(1);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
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
        // A null parameter keeps the list from the previous show; a parameter of another type
        // makes serviceList null.
        if (mWinParam!=null)
        {
            serviceList = mWinParam as List<Hashtable>;
        }
        // An empty list hides the cell object and shows nothing.
        if (serviceList.Count==0)
        {
            mCellServiceInfo.SetActive(false);
            return;
        }

        List<SampleCell> cells = new List<SampleCell>();
        foreach(Hashtable data in serviceList)
        {
            SampleCell cell = SampleCell.create<CellServerListItem>(mCellServiceInfo, this, null, data);
            cells.Add(cell);
        }

        mContainerGridVertical.setDatas(cells);
        mContainerGridVertical.display();
        // The cell object is hidden only after every cell has been created from it and the
        // container has been displayed.
        mCellServiceInfo.SetActive(false);
    }
}
