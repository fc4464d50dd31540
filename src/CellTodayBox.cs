/*
 * A reward box cell for one task bean: it shows the point threshold, a marker once progress
 * reaches the target, and an open or closed icon. initCell sets isGet, and onBtn reads it to
 * either request the reward through TaskService or show a tip that the condition is not met yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellTodayBox : SampleUICell
{
    private Image mImgIcon;
    private Image imgPoint;
    private Text txtPoint;
    private Button btnIcon;
    private TaskDataItem data;
    private bool isGet;

    public CellTodayBox() { }

    private void initComponents()
    {
        // The imgIcon object supplies both the icon Image and its Button.
        mImgIcon = this.getComponent<Image>("imgIcon");
        btnIcon = this.getComponent<Button>("imgIcon");
        imgPoint = this.getComponent<Image>("imgPoint");
        txtPoint = this.getComponent<Text>("txtPoint");
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(btnIcon, onBtn);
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

    private void onBtn()
    {
        if(isGet)
        {
            SingletonTemplate<TaskService>.Singleton.reqOpenAward(data.bean.t_id);
        }
        else
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("还没有达到奖励条件哦~", 2);
        }
        
    }
    void initCell()
    {
        setText(txtPoint, data.bean.t_finish_param_1.ToString());
        imgPoint.gameObject.SetActive(data.progress >= data.allProgress ? true : false);
        string[] icons = data.bean.t_taskicon.split('+');
        // Claimable only when progress has reached allProgress and the reward is not yet received.
        // For example, 100/100 unreceived is claimable, while 80/100, or 100/100 already received,
        // is not.
        isGet = (data.progress >= data.allProgress)  && !data.isRec;
        // t_taskicon must hold two '+'-separated sprite names. The second is used for a received
        // box, with the button disabled, and the first otherwise.
        if(data.isRec)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgIcon, icons[1]);
            btnIcon.enabled = false;
        }
        else
        {
            btnIcon.enabled = true;
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgIcon, icons[0]);
        }

    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgIcon = null;
        btnIcon = null;
        imgPoint = null;
        txtPoint = null;
    }
}
