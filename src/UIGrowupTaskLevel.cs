/*
 * Shows the headline task of one growup level: its description, the player's level, the reward
 * icon and a claim-or-go button. Init stores the level and draws the panel. Ged redraws it for the
 * same level when task progress changes. setBtnState picks the button label, colours and sprite
 * from the task state and sets isCanGet, which getOrGo uses to claim the reward or jump to the
 * task's page.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;

public class UIGrowupTaskLevel : UIInterfaceItem
{
    private bool isCanGet;

    private int level;

    Text mTxtBtn;
    Image imgBtn;
    Shadow shadow;

    int taskId;

    int jumpType;

    public UIGrowupTaskLevel(UIInterface ins) : base(ins)
    {

    }

    public override void Init(object param)
    {
        base.Init(param);
        mTxtBtn = getComponent<Text>("txtGoorGet");
        imgBtn = getComponent<Image>("btnGet");
        shadow = getComponent<Shadow>("txtGoorGet");

        // param must be a boxed int; any other type makes the cast throw.
        level = (int)param;

        initInterFace(level);

        addButtonListener("btnGet", getOrGo);

        Ged(null);
    }

    public void Ged(BaseEvent e)
    {
        initInterFace(level);
    }

    void initInterFace(int level)
    {
        GrowupTask task = SingletonTemplate<TaskSystem>.Singleton.GetTask<GrowupTask>(TaskType.Growup);
        // The level needs a t_showType 3 task; GetSingleTaskTag returns null otherwise and the
        // lines below would throw NullReferenceException.
        TaskDataItem item = task.GetSingleTaskTag(level);

        taskId = item.bean.t_id;

        jumpType = item.bean.t_jump_page;

        // A jump page of 0 hides the button unless the reward is claimable.
        getGameobject("btnGet").SetActive(jumpType != 0 || item.getTaskState() == 0);

        setText("txtTaskExplain", item.bean.t_des);

        setText("txtLevel8", SingletonTemplate<PlayerInfo>.Singleton.level.ToString());

        setImage("imgAwardItem", item.bean.t_taskicon);

        // A claimed task leaves the button shown but not clickable.
        getComponent<Button>("btnGet").interactable = !item.isRec;

        int state = item.getTaskState();

        setBtnState(state);

        Tools.ImageGreyToggle(imgBtn, state == 2);
    }

    /// <summary>
    /// Maps state 0 to claimable, 1 to go-and-finish and 2 to already claimed. The label text and
    /// its shadow share one colour per state. Any other value gives an empty label and an empty
    /// sprite path.
    /// </summary>
    void setBtnState(int state)
    {
        string text = string.Empty;
        string path = string.Empty;
        switch (state)
        {
            case 0:
                text = "可领取";
                mTxtBtn.color = new Color(12F / 255, 87 / 255f, 0);
                path = "atlas_public;bb_anniu02";
                shadow.effectColor = new Color(12F / 255, 87 / 255f, 0);
                isCanGet = true;
                break;

            case 1:
                text = "去完成";
                mTxtBtn.color = new Color(149f / 255, 74 / 255f, 0);
                path = "atlas_public;bb_anniu01";
                shadow.effectColor = new Color(149f / 255, 74 / 255f, 0);
                isCanGet = false;
                break;

            case 2:
                text = "已领取";
                mTxtBtn.color = new Color(88f / 255, 88 / 255f, 88 / 255f);
                path = "atlas_public;bb_anniu01";
                shadow.effectColor = new Color(88f / 255, 88 / 255f, 88 / 255f);
                isCanGet = false;
                break;
            default:
                break;
        }

        setText("txtGoorGet", text);

        SingletonTemplate<Res>.Singleton.SetImageSprite(imgBtn, path);
    }

    void getOrGo()
    {
        if (isCanGet == true)
        {
            SingletonTemplate<TaskService>.Singleton.reqOpenAward(taskId);
        }
        else
        {
            SingletonTemplate<TaskSystem>.Singleton.jumpScene(jumpType);
        }
    }

}
