/*
 * Lists incoming friend requests from FriendService.reqAddList, showing the count against a limit
 * and an empty-state tip. The list is rebuilt on show and again on each reqFriendReqListSuccess
 * event while listeners are registered.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using Message;

public class WindowFriendReqAddList : BaseUIWindow
{
    SampleContainer mContainerVertical;
    GameObject mCellFriendData;
    Button mBtnClose;
    Text txtNum;
    GameObject txtTip;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerVertical = getComponent<SampleContainer>(0);
        mCellFriendData = getGameobject(1);
        mBtnClose = getComponent<Button>(2);
        txtNum = getComponent<Text>(3);
        txtTip = getGameobject(4);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerVertical = null;
        mCellFriendData = null;
        mBtnClose = null;
        txtNum = null;
        txtTip = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);

        GED.Singleton.ED.addListener(GEDEventType.reqFriendReqListSuccess, disPlay);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(GEDEventType.reqFriendReqListSuccess, disPlay);
    }

    void disTip(int count)
    {
        txtTip.SetActive(count == 0);
    }

    protected override void onShow()
    {
        base.onShow();
        disPlay();
    }

    /// <summary>
    /// The default null argument lets onShow call this directly, while the event system passes its
    /// BaseEvent.
    /// </summary>
    void disPlay(BaseEvent e = null)
    {
        List<PlayerForFriendInfo> friendReq = FriendService.Singleton.reqAddList;

        List<SampleCell> listCell = new List<SampleCell>();
        for (int i = 0; i < friendReq.Count; i++)
        {
            // Cells are built from the template object, which is hidden afterwards so only the
            // real cells show.
            SampleCell cell = SampleCell.create<CellFriendReqData>(mCellFriendData, this, null, friendReq[i]);
            listCell.Add(cell);
        }

        mCellFriendData.SetActive(false);
        mContainerVertical.setDatas(listCell);
        mContainerVertical.display();

        string count1 = friendReq.Count.ToString();
        // The limit comes from the t_int_param of global entry 1021. With 3 requests and a value
        // of 50, the text reads "3 / 50".
        string count2 = BeanFactory.getGlobalBean(1021).t_int_param.ToString();

        setText(txtNum, string.Format("{0} / {1}", count1, count2));
        // The count is parsed back from its own string, so the tip shows exactly when there are no
        // requests.
        disTip(int.Parse(count1));

    }



}
