/*
 * Shows one growup task: its icon, description, reward and a button that either claims the reward
 * or jumps to the task's page. addListeners caches the child components by index and wires the
 * button; onShow reads the TaskDataItem from the cell data and initCell fills the view. The task
 * state from getTaskState picks the button label, colours and sprite in setBtnState. That state
 * also sets isCanGet, which decides what a click does.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class CellLevelTask : SampleUICell
{
    private Image mImgTask;
    private Text mTxtTask;
    private Image mImgAward16;
    private Text mTxtAwardNum;
    private Button mBtnGetOrGo;
    private Text mTxtGetOrGo;

    private Image imgBtn;

    private Shadow shadow;

    private TaskDataItem data;

    private bool isCanGet;

    private int taskId;

    private int jumpType;

    /// <summary>
    /// Slots 4 and 5 each hold more than one component: the button and its image, and the label
    /// text and its shadow.
    /// </summary>
    void initComponents()
    {
        mImgTask        = getComponent<Image>(0);
        mTxtTask        = getComponent<Text>(1);
        mImgAward16     = getComponent<Image>(2);
        mTxtAwardNum    = getComponent<Text>(3);
        mBtnGetOrGo     = getComponent<Button>(4);
        mTxtGetOrGo     = getComponent<Text>(5);
        shadow          = getComponent<Shadow>(5);
        imgBtn = getComponent<Image>(4);
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Components are cached here, before the button listener is attached; initCell and
        // setBtnState use them later.
        initComponents();

        addButtonListener(mBtnGetOrGo, onBtnGetOrGoClick,true);
    }

    void onBtnGetOrGoClick()
    {
        // isCanGet is last written by setBtnState, so a click follows the state shown on the
        // button.
        if (isCanGet == true)
        {
            SingletonTemplate<TaskService>.Singleton.reqOpenAward(taskId);
        }
        else
        {
            // TaskSystem resolves jumpType, the task's t_jump_page, to a scene.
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

        initCell(data);
    }

    void initCell(TaskDataItem data)
    {
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgTask, data.bean.t_taskicon);

        setText(mTxtTask, data.bean.t_des);

        taskId = data.bean.t_id;

        jumpType = data.bean.t_jump_page;

        // A jump page of 0 hides the button unless the task's reward is claimable.
        mBtnGetOrGo.gameObject.SetActive(jumpType != 0 || data.getTaskState() == 0);

        // setBtnState below overwrites this value from the task state, so the state decides the
        // final value.
        isCanGet = (data.progress == data.allProgress) && !data.isRec;

        int state = data.getTaskState();

        setBtnState(state);

        // A claimed task, state 2, shows a grey button that no longer reacts to clicks.
        Tools.ImageGreyToggle(imgBtn, state == 2);

        mBtnGetOrGo.enabled = !(state == 2);

        // A non-zero money amount takes precedence; the icon comes from the money type.
        if (data.bean.t_award_money != 0)
        {
            setText(mTxtAwardNum, string.Format("X{0}", data.bean.t_award_money.ToString()));

            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward16, SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType((MoneyType)data.bean.t_award_money_type));
        }
        else
        {
            // Only the first ';' entry of t_award_item is shown, read as id_count. Example:
            // "1001_5;1002_3" gives item 1001 and "X5". A malformed entry makes int.Parse throw.
            string[] strList = data.bean.t_award_item.split(';');

            string[] strItem = strList[0].split('_');

            int id = int.Parse(strItem[0]);

            int count = int.Parse(strItem[1]);

            t_itemBean itembind = BeanFactory.getItemBean(id);

            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward16, itembind.t_icon);

            setText(mTxtAwardNum, string.Format("X{0}", count.ToString()));
        }
    }

    /// <summary>
    /// Maps state 0 to claimable, 1 to go-and-finish and 2 to already claimed. The label text and
    /// its shadow share one colour per state. Any other value leaves the label empty and the sprite
    /// path empty.
    /// </summary>
    void setBtnState(int state)
    {
        string text = string.Empty;
        string path = string.Empty;
        switch (state)
        {
            case 0:
                text = "可领取";
                mTxtGetOrGo.color = new Color(12F / 255, 87 / 255f, 0);
                path = "atlas_public;bb_anniu02";
                shadow.effectColor = new Color(12F / 255, 87 / 255f, 0);
                isCanGet = true;
                break;

            case 1:
                text = "去完成";
                mTxtGetOrGo.color = new Color(149f / 255, 74 / 255f, 0);
                path = "atlas_public;bb_anniu01";
                shadow.effectColor = new Color(149f / 255, 74 / 255f, 0);
                isCanGet = false;
                break;

            case 2:
                text = "已领取";
                mTxtGetOrGo.color = new Color(88f / 255, 88 / 255f, 88 / 255f);
                path = "atlas_public;bb_anniu01";
                shadow.effectColor = new Color(88f / 255, 88 / 255f, 88 / 255f);
                isCanGet = false;
                break;
            default:
                break;
        }

        setText(mTxtGetOrGo, text);

        SingletonTemplate<Res>.Singleton.SetImageSprite(imgBtn, path);
    }

    /// <summary>
    /// Drops the cached component references when the cell is destroyed.
    /// </summary>
    public override void onDestroy()
    {
        base.onDestroy();
        mImgTask = null;
        mTxtTask = null;
        mImgAward16 = null;
        mTxtAwardNum = null;
        mBtnGetOrGo = null;
        mTxtGetOrGo = null;
        shadow = null;
        imgBtn = null;
    }
}
