/*
 * Lets the player pick a new avatar from a grid of preset heads, their own uploaded photo, or a
 * blank head, and then submits that choice. The current pick is kept in
 * HeadImgManager.Singleton.onChooseHeadId, which the cells share. A value of 0 means nothing is
 * picked, -1 means the player's own photo, and any other value is sent to reqLocalHead as a preset
 * id. initWin rebuilds the grid in three cases: when the window is shown, after a photo is
 * accepted, and when the refresh event carries this player's roleId.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Data.Containers;
using Data.Beans;

// 更换头像窗体
public class WindowChangeHead : BaseUIWindow
{
    private Button mBtnClose;
    private Button mBtnSure;
    private SampleContainer mContainerGridVertical;
    private GameObject mCellHead;
    private byte[] headBytes;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mBtnSure = getComponent<Button>(1);
        mContainerGridVertical = getComponent<SampleContainer>(2);
        mCellHead = getGameobject(3);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mBtnSure = null;
        mContainerGridVertical = null;
        mCellHead = null;
        // Resets the id to 0, the unselected value, because the id lives in the manager singleton
        // and outlives the window; without this a reopened window would still submit the last
        // choice.
        HeadImgManager.Singleton.onChooseHeadId.setProperty(0);
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnSure, onBtnSureClick);
        GED.Singleton.ED.addListener(600001, choosePhotoCallBack);
        GED.Singleton.ED.addListener(101035, updateWindow);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(600001, choosePhotoCallBack);
        GED.Singleton.ED.removeListener(101035, updateWindow);
    }

    void onBtnSureClick()
    {
        // The three branches follow the id convention: 0 shows a tip and keeps the window open, -1
        // uploads the cached photo bytes over HTTP, and anything else asks the server for that
        // preset head.
        if (HeadImgManager.Singleton.onChooseHeadId.getProperty() == 0)
        {
            PublicWindowManager.Singleton.openTipWindow("请选择要上传的图片", 2.0f);
            return;
        }
        else if (HeadImgManager.Singleton.onChooseHeadId.getProperty() == -1)
        {
            HttpReq.Singleton.reqPushHeadIcon(HeadImgManager.Singleton.getSelfUrlHeadBytes());

        }
        else
        {
            PlayerService.Singleton.reqLocalHead(HeadImgManager.Singleton.onChooseHeadId.getProperty());
        }

        onClose();
    }

    protected override void onShow()
    {
        base.onShow();
        initWin();
    }

    private void updateWindow(BaseEvent e)
    {
        // The payload is cast directly to long, so whoever raises this event must pass a boxed
        // long roleId; only a change for the local player rebuilds the grid.
        long id = (long)e.Data;
        if (id == PlayerInfo.Singleton.roleId)
        {
            initWin();
        }
    }
    void initWin()
    {
        List<t_head_portraitBean> headList = GameDataManager.Instance.t_head_portraitContainer.getList();
        List<SampleCell> headCllList = new List<SampleCell>();
        foreach (var item in headList)
        {
            // Rows with t_id 0 are skipped, because id 0 is used by the blank head cell added at
            // the end, the same value the sure button treats as nothing chosen.
            if (item.t_id == 0)
            { continue; }
            HeadData headData = new HeadData(item.t_icon, HeadType.Local, item.t_id);
            SampleCell selectableHead = SampleCell.create<CellPushHead>(mCellHead, this, null, headData);
            headCllList.Add(selectableHead);
        }
        // The own-photo cell is offered only when a photo for this player is already cached; it
        // gets id -1, so choosing it sends the sure button down the upload branch.
        if (HeadImgManager.Singleton.getSelfUrlHead() != null)
        {
            HeadData selfHeadData = new HeadData(PlayerInfo.Singleton.headUrl, HeadType.Self, -1);
            SampleCell selfHeadSampleCell = SampleCell.create<CellPushHead>(mCellHead, this, null, selfHeadData);
            headCllList.Add(selfHeadSampleCell);
        }
        HeadData NoHeadData = new HeadData("atlas_userInfo;sctx-jh01", HeadType.Self, 0);
        SampleCell NoHeadSampleCell = SampleCell.create<CellPushHead>(mCellHead, this, null, NoHeadData);
        headCllList.Add(NoHeadSampleCell);
        mContainerGridVertical.setDatas(headCllList);
        mContainerGridVertical.display();
        // mCellHead is the template that SampleCell.create clones, so it is hidden after the grid
        // is filled and only the clones show.
        mCellHead.SetActive(false);
    }

    void choosePhotoCallBack(BaseEvent e)
    {
        if (e != null)
        {
            // The picked image arrives as bytes under the "data" key, and an empty result from
            // Tools.GetImageFormat rejects it before anything is cached.
            Hashtable hashTable = e.Data as Hashtable;
            headBytes = hashTable.HashToObject<byte[]>("data");
            string format = Tools.GetImageFormat(headBytes);
            if (format.isNullOrEmpty())
            {
                PublicWindowManager.Singleton.openTipWindow("图片格式不对,请选择jpg/png/bmp格式上传", 2.0f);
                return;
            }
            // Order matters here: the bytes are cached first so that initWin finds getSelfUrlHead
            // non-null and adds the own-photo cell, and only then is the selection set to -1 to
            // preselect that cell.
            HeadImgManager.Singleton.loadToLoacl(PlayerInfo.Singleton.roleId, headBytes);
            initWin();
            HeadImgManager.Singleton.onChooseHeadId.setProperty(-1);
        }
        else
        {
            PublicWindowManager.Singleton.openTipWindow("照片上传失败", 2.0f);
        }
    }


}
