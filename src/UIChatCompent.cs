/*
 * Shows the main-scene chat preview. It builds one CellChatDataInMainScene cell per message in
 * ChatService.chatDataListInMainScene, using a template chosen by channel and a height from the
 * measured text, then scrolls the container to the newest message. A red marker shows whether any
 * unread chat list is non-empty. The button uses the type set by Init, and addListenGED and
 * updatePrivateChat are event handlers that redo the full refresh or only the marker.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;
using UnityEngine.UI;
public class UIChatCompent : UIInterfaceItem {
    private SampleContainer SampleContainer;
    private GameObject cellWord, cellPrivate, cellTeam, cellSystem;
    private GameObject objPoint;
    private UnityEngine.UI.Text txtWordCompent;
    private Vector2 extents , cellWordV2;
    private UIChatCompentType type;
    public UIChatCompent(UIInterface ins, BaseUIWindow window) : base(ins, window)
    {

        SampleContainer = getComponent<SampleContainer>("ContainerGridVertical");
        cellWord = getGameobject("cellWord");
        cellPrivate = getGameobject("cellPrivate");
        cellTeam = getGameobject("cellTeam");
        cellSystem = getGameobject("cellSystem");
        objPoint = getGameobject("objPoint");
        txtWordCompent = cellWord.getComponent<UIInterface>().getComponent<Text>("txt_tianti1");
        // The measurement limits and the base cell size are read once from the word template and
        // reused for every channel's cells.
        extents = txtWordCompent.GetComponent<AutoContentSize>().limitSize;
        cellWordV2 = (cellWord.transform as RectTransform).sizeDelta;

        cellWord.SetActive(false); cellPrivate.SetActive(false);
        cellTeam.SetActive(false); cellSystem.SetActive(false);

        objPoint.SetActive(false);
        addButtonListener("btnOpenChat", onBtnOpenChatWin, true);
    }

    private void onBtnOpenChatWin()
    {
        // MainScene opens tag 10000 on the world channel; any other type opens tag 20000 on
        // private chat.
        int key = type == UIChatCompentType.MainScene ? 10000 : 20000;
        SingletonTemplate<ChatService>.Singleton.setIndexForTag(key);
        ChatType t = key == 10000 ? ChatType.WORLD : ChatType.PRIVATE;
        SingletonTemplate<ChatService>.Singleton.chatType.setProperty(t);

        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("WindowMainChat"))
        {
            SingletonTemplate<WindowManager>.Singleton.open("WindowMainChat", null, UILayout.Center, UILayer.Popup);
        }
    }

    public void addListenGED(BaseEvent e = null)
    {
        init();
    }
    public void updatePrivateChat(BaseEvent e = null)
    {
        objPoint.SetActive(isHavePrivataChat());
    }
    private void init()
    {
        objPoint.SetActive(isHavePrivataChat());
        // With no messages, the container is left as it was.
        if (SingletonTemplate<ChatService>.Singleton.chatDataListInMainScene.Count == 0)
            return;
        List<SampleCell> cells = new List<SampleCell>();
        foreach (var item in SingletonTemplate<ChatService>.Singleton.chatDataListInMainScene)
        {            
            SampleCell cell = creatCell(item);
            cells.Add(cell);
        }
        SampleContainer.setDatas(cells);
        SampleContainer.goToIndex(cells.Count - 1);
        SampleContainer.display();
    }

    private SampleCell creatCell(ResChatInfoRes data)
    {
        SampleCell cell = null;
        // The height is measured on name plus content with the word template's text settings. The
        // cell takes the template's width and that height plus 18, so a measured 40 becomes 58.
        string d = data.data.playerData.name + data.data.word.content;
        Vector2 v2 = StringExtension.PrecomputationStringWidthAndHeight(d, txtWordCompent, extents);
        float h = v2.y;
        Vector2 v3 = new Vector2(cellWordV2.x, h + 18);
        // System, private and team messages each use their own template; any other type uses the
        // world template.
        if(data.type == ChatType.SysTem)
        {
            cell = SampleCell.create<CellChatDataInMainScene>(cellSystem, baseWindow, v3, data);
        }else if(data.type == ChatType.PRIVATE)
        {
            cell = SampleCell.create<CellChatDataInMainScene>(cellPrivate, baseWindow, v3, data);
        }
        else if (data.type == ChatType.TEAM)
        {
            cell = SampleCell.create<CellChatDataInMainScene>(cellTeam, baseWindow, v3, data);
        }
        else
        {
            cell = SampleCell.create<CellChatDataInMainScene>(cellWord, baseWindow, v3, data);
        }
        return cell;
    }
    private bool isHavePrivataChat()
    {
        foreach (var item in SingletonTemplate<ChatService>.Singleton.unReadChatMap.Values)
        {
            if (item.Count > 0)
                return true;
        }
        return false;
    }
    public override void Init(object param)
    {
        base.Init(param);
        // param must be a UIChatCompentType, or the cast throws.
        type = (UIChatCompentType)param;
        init();
    }
}
