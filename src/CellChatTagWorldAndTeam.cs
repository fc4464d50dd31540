/*
 * A chat tab cell for the world or team channel; its id is a ChatTagType value taken from the
 * first data item. onShow sets the label, matches the toggle to the chat service's selected tag
 * and attaches the toggle handler. The service's index property then calls setTogState on every
 * change. Turning the toggle on stores this id as the selected tag and sets the chat type to WORLD
 * for the World id, or TEAM for any other id.
 */
using UnityEngine.UI;
using Message;
using Net;
using Data.Beans;

public class CellChatTagWorldAndTeam : SampleUICell
{
    private Toggle togCell;
    private Text mTxtName;
    /// <summary>
    /// ChatTagType value for this tab; it is compared with the service's selected index.
    /// </summary>
    private long id;

    public CellChatTagWorldAndTeam()
        : base()
    {

    }

    private void initComponents()
    {
        togCell = getComponent<Toggle>((int)CellChatTagWorldAndTeam_components.togCell);
        mTxtName = getComponent<Text>((int)CellChatTagWorldAndTeam_components.txtName);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        SingletonTemplate<ChatService>.Singleton.getIndexProperty.addListener(setTogState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<ChatService>.Singleton.getIndexProperty.removeListener(setTogState);
    }

    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null)
        {
            id = System.Convert.ToInt64(mDatas[0]);
        }
        setText(mTxtName, setTagName(id));
        if (SingletonTemplate<ChatService>.Singleton.getIndexForTag() == id)
        {
            togCell.isOn = true;
            // A selected channel tab is disabled, so tapping it again cannot turn it off.
            togCell.enabled = false;
        }
        else
        {
            togCell.isOn = false;
            togCell.enabled = true;
        }
        // The handler is attached only after isOn has been set above.
        addToggleListener(togCell, togListenerAction,true);
    }

    private void setTogState(long index)
    {
        if (togCell == null)
        {
            return;
        }
        if (index == id)
        {
            togCell.isOn = true;
        }
        else
        {
            togCell.isOn = false;
        }
    }

    /// <summary>
    /// Maps a ChatTagType id to its tab label; any other id gives an empty string.
    /// </summary>
    private string setTagName(long type)
    {
        switch (type)
        {
            case (long)ChatTagType.World:
                return "世界";
            case (long)ChatTagType.Team:
                return "队伍";
            default:
                return string.Empty;
        }
    }

    private void togListenerAction(bool isOn)
    {
        if (isOn)
        {
            SingletonTemplate<ChatService>.Singleton.setIndexForTag(id);
            // Any id other than World, including Team, selects the TEAM chat type.
            if (id == (long)ChatTagType.World)
            {
                SingletonTemplate<ChatService>.Singleton.chatType.setProperty(Message.ChatType.WORLD);
            }
            else
            {
                SingletonTemplate<ChatService>.Singleton.chatType.setProperty(Message.ChatType.TEAM);
            }
        }
        togCell.enabled = !isOn; 
    }

    public override void onDestroy()
    {
        base.onDestroy();
        togCell = null;
        mTxtName = null;
    }
}
