/*
 * Two list cells for the activity task list: CellDailyTask shows one task's icon, name,
 * description, progress and action button, and builds a horizontal strip of CellDailyAward cells,
 * one per reward returned by TaskSystem.getTaskAward. Each cell reads its data from mDatas[0] in
 * onShow, then initCell fills the widgets. Component slots are looked up by index in addListeners,
 * so that step must run before onShow. The button either claims the reward through TaskService or
 * jumps to the task's page, depending on the state that setBtnState stored.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Data.Beans;

public class CellDailyAward : SampleUICell
{
    private Image mImgAward;
    private Text mTxtNum;
    private TaskAwardData data;

    public CellDailyAward() : base() { }

    /// <summary>
    /// Slot 0 is the award image and slot 1 the count text; the indexes must match the order of the
    /// cell's components.
    /// </summary>
    private void initComponents()
    {
        mImgAward = getComponent<Image>(0);
        mTxtNum = getComponent<Text>(1);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
    }

    protected override void onShow()
    {
        base.onShow();
        // If mDatas[0] is not a TaskAwardData, data keeps its earlier value.
        if (mDatas != null && mDatas[0] is TaskAwardData)
        {
            data = mDatas[0] as TaskAwardData;
        }
        initCell();
    }

    void initCell()
    {
        // The icon source depends on the award type: money types map to a sprite name through
        // PlayerInfo, items use their item bean's icon, activity points use t_string_param of
        // global bean 1037, and experience uses a fixed sprite. Other types leave the image
        // unchanged but still set the count.
        if (data.type == TaskAwardData.TaskAwardType.Money)
        {
            string str = SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType((MoneyType)(data.id));
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward, str);
        }
        else if (data.type == TaskAwardData.TaskAwardType.Item)
        {
            t_itemBean bean = BeanFactory.getItemBean(data.id);
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward, bean.t_icon);
        }else if (data.type == TaskAwardData.TaskAwardType.Point)//活跃度
        {
            string icon = BeanFactory.getGlobalBean(1037).t_string_param;
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward,icon);
        }
        else if (data.type == TaskAwardData.TaskAwardType.Exp)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward, "atlas_public;exp");
        }

        setText(mTxtNum, data.num.ToString());
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgAward = null;
        mTxtNum = null;
    }
}
public class CellDailyTask : SampleUICell
{
    private Image mImgTask;
    private Text mTxtTaskName;
    private Text mTxtTaskDes;
    private SampleContainer mContainerHorizon;
    private GameObject mCellDailyAward;
    private Text mTxtPercent;
    private Button mBtnGoOrGet;
    private Text mTxtBtn;
    private Image imgBtn;
    private Shadow shadow;

    private TaskDataItem data;
    private bool isCanGet;
    private int taskId;
    private int jumpType;


    public CellDailyTask() : base() { }

    /// <summary>
    /// Slot 6 supplies both the button and its image, and slot 7 both the label and its Shadow, so
    /// tinting and greying act on the button's own graphics.
    /// </summary>
    private void initCompent()
    {
        mImgTask = getComponent<Image>(0);
        mTxtTaskName = getComponent<Text>(1);
        mTxtTaskDes = getComponent<Text>(2);
        mContainerHorizon = getComponent<SampleContainer>(3);
        mCellDailyAward = getGameobject(4);
        mTxtPercent = getComponent<Text>(5);
        mBtnGoOrGet = getComponent<Button>(6);
        imgBtn = getComponent<Image>(6);
        mTxtBtn = getComponent<Text>(7);
        shadow =  getComponent<Shadow>(7);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initCompent();
        addButtonListener(mBtnGoOrGet, onBtnGoOrGetClick);
    }

    /// <summary>
    /// Only setBtnState writes isCanGet, so a click follows the state shown at the last initCell.
    /// </summary>
    void onBtnGoOrGetClick()
    {
        if (isCanGet)
        {
            SingletonTemplate<TaskService>.Singleton.reqOpenAward(taskId);
        }else
        {
            SingletonTemplate<TaskSystem>.Singleton.jumpScene(jumpType);
        }
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null && mDatas[0] is TaskDataItem)
        {
            data = mDatas[0] as TaskDataItem;
        }
        initCell();
    }

    void initCell()
    {
        string[] icons = data.bean.t_taskicon.split('+');
        if (icons.Length == 1)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgTask, icons[0]);
        }
        else
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgTask, data.bean.t_taskicon);
        }        
        setText(mTxtTaskName, data.bean.t_name);
        setText(mTxtTaskDes, data.bean.t_des);
        taskId = data.bean.t_id;
        jumpType = data.bean.t_jump_page;
        // Tasks with jump page 0 show no button, unless claimable.
        mBtnGoOrGet.gameObject.SetActive(jumpType != 0 || data.getTaskState() == 0);
        // Shows raw progress over target, e.g. 3/5.
        setText(mTxtPercent, string.Format("{0}/{1}", data.progress, data.allProgress));

        List<TaskAwardData> awards = SingletonTemplate<TaskSystem>.Singleton.getTaskAward(taskId);
        // Each reward gets its own cell built from the mCellDailyAward template object, which is
        // then deactivated so that only the built cells show in the container.
        List<SampleCell> mAwardList = new List<SampleCell>();
        foreach (TaskAwardData award in awards)
        {
            SampleCell cell = SampleCell.create<CellDailyAward>(mCellDailyAward, mOwner,
                    null, award);
            mAwardList.Add(cell);
        }        
        mCellDailyAward.SetActive(false);
        mContainerHorizon.setDatas(mAwardList);
        mContainerHorizon.display();

        // State 0 means claimable, 1 not done and 2 claimed. The claimed state disables the button
        // and greys its image, while the other two leave it clickable.
        int state = data.getTaskState();
        setBtnState(state);        
        mBtnGoOrGet.enabled = state != 2;
        Tools.ImageGreyToggle(imgBtn, state == 2);
    }

    /// <summary>
    /// Sets the label, the label and shadow color, the background sprite and isCanGet together for
    /// one state. A value outside 0 to 2 sets empty text and sprite and leaves isCanGet as it was.
    /// </summary>
    void setBtnState(int state)
    {
        string text = string.Empty;
        string res = string.Empty;

        switch(state)
        {
            case 0:
                text = "可领取";
                mTxtBtn.color = new Color(12f / 255, 87f / 255, 0, 1);
                res = "atlas_public;bb_anniu02";
                shadow.effectColor = new Color(12f / 255, 87f / 255, 0, 1);
                isCanGet = true;
                break;
            case 1:
                text = "去完成";
                mTxtBtn.color = new Color(149f / 255, 74f / 255, 0, 1);
                res = "atlas_public;bb_anniu01";
                shadow.effectColor = new Color(149f / 255, 74f / 255, 0, 1);
                isCanGet = false;
                break;
            case 2:
                text = "已领取";
                mTxtBtn.color = new Color(88f / 255, 88f / 255, 88f / 255, 1);
                res = "atlas_public;bb_anniu01";
                shadow.effectColor = new Color(88f / 255, 88f / 255, 88f / 255, 1);
                isCanGet = false;
                break;
        }
        setText(mTxtBtn, text);
        SingletonTemplate<Res>.Singleton.SetImageSprite(imgBtn, res);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgTask = null;
        mTxtTaskName = null;
        mTxtTaskDes = null;
        mContainerHorizon = null;
        mCellDailyAward = null;
        mTxtPercent = null;
        mBtnGoOrGet = null;
        mTxtBtn = null;
        imgBtn = null;
        shadow = null;
    }
}
