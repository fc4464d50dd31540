/*
 * Shows one weekly activity box: the points needed to open it and a sprite for its closed or
 * opened state. onShow takes the TaskDataItem from the cell data. A click requests the reward only
 * when the progress has reached the goal and the box is not yet claimed; otherwise it shows a tip.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class CellWeekBox : SampleUICell
{
    private Text mTxtWeekOnePoint;
    private Button mBtnWeekOne;
    private Image imgBox;
    TaskDataItem data;
    bool isGet;
    protected override void addListeners()
    {
        base.addListeners();

        initCompents();

        addButtonListener(mBtnWeekOne, onBtnWeekOneClick);
    }

    void initCompents()
    {
        mTxtWeekOnePoint = getComponent<Text>("txtWeekOnePoint");
        mBtnWeekOne = getComponent<Button>("btnWeekOne");
        imgBox = getComponent<Image>("btnWeekOne");
    }
    void onBtnWeekOneClick()
    {
        if (isGet == true)
        {
            SingletonTemplate<TaskService>.Singleton.reqOpenAward(data.bean.t_id);
        }
        else
        {
            // The tip asks the player to earn more activity first.
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("还没有达到目标活跃度哦,快去完成吧~");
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
        // t_finish_param_1 is the activity threshold shown on the box.
        setText(mTxtWeekOnePoint, data.bean.t_finish_param_1.ToString());

        // t_taskicon holds two sprite paths joined by '+'. The first is for an unclaimed box and
        // the second for a claimed one; for example "boxA+boxB".
        string[] str = data.bean.t_taskicon.split('+');

        // The goal counts as reached as soon as progress meets or passes allProgress.
        isGet = data.progress >= data.allProgress && data.isRec == false;

        if (data.isRec == true)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(imgBox, str[1]);
            // A claimed box stops taking clicks.
            mBtnWeekOne.enabled  = false;
            
        }
        else
        {
            mBtnWeekOne.enabled = true;
            SingletonTemplate<Res>.Singleton.SetImageSprite(imgBox, str[0]);
        }
    }
    public override void onDestroy()
    {
        base.onDestroy();
        mTxtWeekOnePoint = null;
        mBtnWeekOne = null;
        imgBox = null;
    }
}
