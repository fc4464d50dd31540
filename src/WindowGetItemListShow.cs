/*
 * Shows the pending gift list held by PublicWindowManager as a horizontal row of
 * CellItemInGiftList cells. The row is rebuilt on show and whenever event 101041 fires, and the
 * window closes once the list is empty.
 */
using System.Collections.Generic;
using Message;
using UnityEngine.UI;
using UnityEngine;

public class WindowGetItemListShow : BaseUIWindow
{
    SampleContainer mContainerHorizon;
    GameObject mCellItem;
    Button mBtnClose;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerHorizon = getComponent<SampleContainer>(0);
        mCellItem = getGameobject(1);
        mBtnClose = getComponent<Button>(2);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerHorizon = null;
        mCellItem = null;
        mBtnClose = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose, true);

        GED.Singleton.ED.addListener(101041, initWindow);
    }
    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(101041, initWindow);
    }

    protected override void onShow()
    {
        base.onShow();
        initWindow();
        playUIAudio(2008);
    }

    /// <summary>
    /// The default null argument lets the same method serve both onShow and the event listener.
    /// </summary>
    void initWindow(BaseEvent e = null)
    {
        // Moving the window to the last sibling draws it above the other windows under the same
        // parent.
        mWinPrefab.transform.SetSiblingIndex(mParentTrans.childCount - 1);

        List<ResBagAddItemShow.ShowItem> giftList = SingletonTemplate<PublicWindowManager>.Singleton.giftList;
        // An empty list closes the window, which is also how a later event with nothing left
        // dismisses it.
        if (giftList.Count == 0)
        {
            onClose();
            return;
        }

        List<SampleCell> cells = new List<SampleCell>();
        foreach (var item in giftList)
        {
            SampleCell cell = SampleCell.create<CellItemInGiftList>(mCellItem, this, null, item);
            cells.Add(cell);
        }
        // Cells are made from mCellItem, which is then hidden so that only the created cells
        // appear.
        mCellItem.SetActive(false);
        mContainerHorizon.setDatas(cells);
        mContainerHorizon.display();
    }

    public override void onClose()
    {
        base.onClose();
    }
}
