/*
 * Keeps the local player's main-screen badge in step with PlayerInfo.Singleton: name, level, head
 * and the double-gold and double-exp markers. The constructor subscribes four global events plus
 * the badge click, removeListener drops the same four, and Init fills everything once. The
 * handlers reread PlayerInfo rather than the event data, except for the head type and the
 * downloaded player id.
 */
using Data.Beans;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIFacePlayerInfo : UIInterfaceItem
{
    private Image imgHead;
    private GameObject objDoubleGold;
    private GameObject objDoubleExp;
    public UIFacePlayerInfo(UIInterface ins) : base(ins)
    {
        // These subscriptions last until removeListener is called with the same handlers.
        GED.Singleton.ED.addListener(101032, setHeadData);
        GED.Singleton.ED.addListener(101034, setDoubleBuff);
        GED.Singleton.ED.addListener(101027, setName);
        GED.Singleton.ED.addListener(101035, updateDownLoadHead);
        addButtonListener(mInterface.GetComponent<Button>(), onBtnPlayerInfo);
    }
    public void removeListener()
    {
        GED.Singleton.ED.removeListener(101032, setHeadData);
        GED.Singleton.ED.removeListener(101034, setDoubleBuff);
        GED.Singleton.ED.removeListener(101027, setName);
        GED.Singleton.ED.removeListener(101035, updateDownLoadHead);
    }
    public override void Init(object param)
    {
        base.Init(param);
        setName();
        setHead(PlayerInfo.Singleton.headType);
        // setDoubleBuff uses both objects, so they are fetched before it is called.
        objDoubleGold = getGameobject("imgDoubleGold");
        objDoubleExp = getGameobject("imgDoubleExp");
        setDoubleBuff(null);
    }

    private void setName(BaseEvent e = null)
    {
        setText("txt_playerName", PlayerInfo.Singleton.name);
        setText("txt_level", string.Format("等级 {0}", PlayerInfo.Singleton.level));
    }

    private void setHead(int type)
    {
        // Type 0 uses the configured portrait for headId and stops if none exists. Any other type
        // uses HeadImgManager's self head.
        if (type == 0)
        {
            t_head_portraitBean b = BeanFactory.getHeadBean(PlayerInfo.Singleton.headId);
            if (b == null) return;
            setImage("img_headPic", b.t_icon);
        }
        else
        {
            imgHead = getComponent<Image>("img_headPic");
            imgHead.sprite = HeadImgManager.Singleton.getSelfUrlHead();
        }
    }
    private void setHeadData(BaseEvent e)
    {
        if (e != null)
        {
            int type = (int)e.Data;
            setHead(type);
        }
    }

    private void updateDownLoadHead(BaseEvent e)
    {
        if (e == null) return;
        // The event data is the id of the player whose head was downloaded. Only the local
        // player's id redraws this badge.
        long playerId = (long)e.Data;
        if (PlayerInfo.Singleton.roleId == playerId)
        {
            setHead(PlayerInfo.Singleton.headType);
        }
    }

    private void setDoubleBuff(BaseEvent e)
    {
        objDoubleExp.SetActive(PlayerInfo.Singleton.doubleExp > 0);
        objDoubleGold.SetActive(PlayerInfo.Singleton.doubleGold > 0);
    }
    private void onBtnPlayerInfo()
    {
        // The loading scene receives the target window name under ui and its arguments under
        // param: the player's own roleId and the window to return to.
        Hashtable hash = new Hashtable();
        hash.Add("ui", "WindowPersonalInfo");
        Hashtable tb = new Hashtable();
        tb.Add("roleId", PlayerInfo.Singleton.roleId);
        tb.Add("lastWindow", "WindowMainScrene");
        hash.Add("param", tb);
        GameManager.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, hash);
    }
}
