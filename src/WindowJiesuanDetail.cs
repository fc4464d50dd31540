/*
 * Battle settlement detail view that lists every participant as a row cloned from a template. Rows
 * for the player's own camp go to the left, and rows for all other camps go to the right. Each row
 * shows the name, four counters and a hero avatar. It also shows an add-friend button only for
 * certain fight types, and only for other players who are not already friends.
 */
using Message;
using UnityEngine;
using UnityEngine.UI;
public class WindowJiesuanDetail : BaseUIChildWindow
{
    UIInterface ins_leftItem;
    UIInterface ins_rightItem;
    ResMapBattleInfo info;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        this.ins_leftItem = getComponent<UIInterface>("ins_leftItem");
        this.ins_rightItem = getComponent<UIInterface>("ins_rightItem");
    }
    protected override void clearComponents()
    {
        base.clearComponents();
        this.ins_leftItem = null;
        this.ins_rightItem = null;
        info = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // The window parameter must be a ResMapBattleInfo; SetInfo dereferences it without a null
        // check.
        info = mWinParam as ResMapBattleInfo;
        SetInfo();
    }

    public override void onClose()
    {
        base.onClose();
    }

    void SetInfo()
    {
        // The templates stay hidden and only their clones are shown, so the templates can be
        // cloned again.
        ins_leftItem.gameObject.SetActive(false);
        ins_rightItem.gameObject.SetActive(false);
        foreach (var item in info.selfCamp.members)
        {
            CreateItem(ins_leftItem, item);
        }
        foreach (var item in info.otherCamps)
        {
            foreach (var item1 in item.members)
            {
                CreateItem(ins_rightItem, item1);
            }
        }
    }
    void CreateItem(UIInterface ins, BattleRoleInfo bInfo)
    {
        // Each clone gets its own item wrapper, which fills the row and wires its button.
        var insObj = GameObject.Instantiate<UIInterface>(ins);
        WindowJiesuanDetailItem item = new WindowJiesuanDetailItem(insObj);
        item.Init(bInfo);
        insObj.gameObject.SetActive(true);
        // Parenting to the template's parent places clones beside it, and the local transform is
        // then reset to identity.
        insObj.transform.SetParent(ins.transform.parent);
        insObj.transform.localEulerAngles = Vector3.zero;
        insObj.transform.localScale = Vector3.one;
        insObj.transform.localPosition = Vector3.zero;
    }
}

public class WindowJiesuanDetailItem : UIInterfaceItem
{
    long roleId;
    /// <summary>
    /// The button listener is bound once, when the wrapper is built.
    /// </summary>
    public WindowJiesuanDetailItem(UIInterface ins) : base(ins)
    {
        addButtonListener("btn_addFriend", OnClickFirendBtn);
    }
 
    public override void Init(object param)
    {
        var info = param as BattleRoleInfo;
        var txt_name = getComponent<Text>("txt_name");
        var txt_score1 = getComponent<Text>("txt_score1");
        var txt_score2 = getComponent<Text>("txt_score2");
        var txt_score3 = getComponent<Text>("txt_score3");
        var txt_score4 = getComponent<Text>("txt_score4");
        setText("txt_name", info.name);
        setText("txt_score1", info.touchCount.ToString());
        setText("txt_score2", info.helpCount.ToString());
        setText("txt_score3", info.lockCount.ToString());
        setText("txt_score4", info.unLockCount.ToString());
        roleId = info.roleId;
        bool isShow = true;
        // The fight type comes from FightService's current mapBattleInfo, not from the
        // BattleRoleInfo passed in.
        switch ((ReqFightType)SingletonTemplate<FightService>.Singleton.mapBattleInfo.getProperty().type)
        {
            case ReqFightType.Solo:
            case ReqFightType.Team:
            case ReqFightType.ChaosFight:
            case ReqFightType.KOF:
            case ReqFightType.Rank:
                // The local player's own row never shows the add-friend button.
                if (roleId==SingletonTemplate<PlayerInfo>.Singleton.roleId)
                {
                    isShow=false;
                }else
                {
                    isShow = !SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(roleId);
                }
                break;

            default:
                isShow = false;
                break;
        }
        getGameobject("btn_addFriend").SetActive(isShow);

        // The avatar comes from the hero config looked up by heroId, not from any field sent with
        // the battle result.
        var cfg = BeanFactory.getHeroBean(info.heroId);
        setImage("img_headhead", cfg.t_avatar);
    }

    void OnClickFirendBtn()
    {
        // The button hides at once so the request cannot be sent twice; the request goes out with
        // an empty message.
        getGameobject("btn_addFriend").SetActive(false);
       SingletonTemplate<FriendService>.Singleton.reqAddFriend(roleId, string.Empty);
    }
}
