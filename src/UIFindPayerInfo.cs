/*
 * A player-search result panel: SetInfo fills in the found player's level, name, region, sex and
 * head, and stores the roleId and a close callback. The close button hides the panel and then runs
 * that callback. The add-friend button, shown only for a player who is neither a friend nor the
 * local player, sends a friend request for the stored roleId.
 */
using Message;
using System;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIFindPayerInfo : UIInterfaceItem
{
    Action onClose;
    long roleId;
    public UIFindPayerInfo(UIInterface ins) : base(ins)
    {
        addButtonListener("btn_closePlayerInfo", ()=> {
            SetActive(false);
            if(onClose != null)
            {
                onClose();
            }
        });
        addButtonListener("btn_addFriend", AddFriend);
    }

    /// <summary>
    /// Must run before AddFriend is used, because AddFriend reads the roleId stored here.
    /// </summary>
    public void SetInfo(ResSimpleInfo res,Action onClose)
    {
        this.onClose = onClose;
        roleId = res.roleId;
        setText("txt_level", "Lv." + res.level);
        setText("txt_findPlayerName", res.name);
        // An empty or null region falls back to a fixed placeholder text.
        string pos = "未知地域";
        if (!string.IsNullOrEmpty(res.region))
        {
            pos = res.region;
        }
        setText("txt_pos", pos);
        setImage("img_sex",PlayerInfo.Singleton.getSexImgName(res.sex));
        Res.Singleton.setHead(getComponent<Image>("img_head"), roleId, res.headId, res.headUrl, res.headType);

        bool showAddFriend = !FriendService.Singleton.getPlayerIsMyFriend(roleId) && PlayerInfo.Singleton.roleId != roleId;
        getGameobject("btn_addFriend").SetActive(showAddFriend);
    }

    void AddFriend()
    {
        // The button is hidden before the request is sent, so repeated taps cannot send more
        // requests until SetInfo shows it again.
        getGameobject("btn_addFriend").SetActive(false);
        FriendService.Singleton.reqAddFriend(roleId, string.Empty);
    }
}
