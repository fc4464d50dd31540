/*
 * Panel for the local player's own invite code. Init shows the player's roleId as the code and the
 * current invite count. It then builds one CellFriendInviteAward per type-1 invite reward bean
 * from the "cellInviteAward" template and hands the cells to the vertical container for display.
 */
using Data.Beans;
using System.Collections.Generic;
using EventType = Data.EventType;
using UnityEngine.UI;
using Message;

public class UIInviteMyCodeInfo : UIInterfaceItem
{
    public UIInviteMyCodeInfo(UIInterface ins, BaseWindow window) : base(ins, window)
    {
        
    }

    public override void Init(object param)
    {
        base.Init(param);
        setText("txtMyId", PlayerInfo.Singleton.roleId.ToString());
        // The optional BaseEvent parameter lets the same method refresh the count on its own or
        // serve as an event listener.
        setInviteNum();
        addButtonListener("btnInviteOther", inviteOther);
        UnityEngine.GameObject go = getGameobject("cellInviteAward");
        SampleContainer sampleCon = getComponent<SampleContainer>("ContainerVertical");
        List<SampleCell> cellList = new List<SampleCell>();
        List<t_friendinviteBean> dataList = BeanFactory.getFriendInviteListByType(1);//邀请好友
        foreach (var item in dataList)
        {
            SampleCell cell = SampleCell.create<CellFriendInviteAward>(go, baseWindow, null, item);
            cellList.Add(cell);
        }
        sampleCon.setDatas(cellList);
        sampleCon.display();
        // The template object is hidden once the cells are created from it, so it does not show as
        // an extra row.
        go.SetActive(false);
    }


    public void setInviteNum(BaseEvent e = null)
    {
        // The count is shown with a trailing unit character, for example "3位" for three invites.
        setText("txtInviterNum", string.Format("{0}位",FriendService.Singleton.inviteNum.ToString()));
    }

    void inviteOther()
    {
        
    }
}
