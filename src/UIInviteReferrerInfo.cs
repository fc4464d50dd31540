/*
 * Panel for entering a referrer. If FriendService has no introducerId (0), it shows an input field
 * and submit button; otherwise it shows the stored referrer id. Init also fills the player's level
 * and builds one CellFriendInviteAward per type-2 invite reward bean. setReferrerState redraws the
 * same visibility from an event's id, so the panel switches after a referrer is accepted.
 */
using Data.Beans;
using Message;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIInviteReferrerInfo : UIInterfaceItem
{
    private Text mTxtReferrerId;
    private InputField mCom_InputField;
    private Button mBtnInviteOther;

    private SampleContainer mContainerVertical;
    private GameObject mCellInviteAward;

    public UIInviteReferrerInfo(UIInterface ins, BaseWindow window) : base(ins, window)
    {

    }

    void initCompents()
    {
        mTxtReferrerId = getComponent<Text>("txtReferrerId");
        mCom_InputField = getComponent<InputField>("com_InputField");
        // Input is limited to integer content and at most 9 characters before the text reaches
        // long.Parse in the click handler.
        mCom_InputField.contentType = InputField.ContentType.IntegerNumber;
        mCom_InputField.characterLimit = 9;

        mBtnInviteOther = getComponent<Button>("btnInviteOther");
        mContainerVertical = getComponent<SampleContainer>("ContainerVertical");
        mCellInviteAward = getGameobject("cellInviteAward");
        addButtonListener("btnInviteOther", onBtnInviteOtherClick);
    }

    /// <summary>
    /// Empty input shows a tip and stops. A request is sent only while no introducer is set, and
    /// the field is cleared after sending.
    /// </summary>
    void onBtnInviteOtherClick()
    {
        if (mCom_InputField.text.isNullOrEmpty())
        {
            PublicWindowManager.Singleton.openTipWindow("请输入玩家id", 2);
            return;
        }
        if (FriendService.Singleton.introducerId == 0)
        {            
            FriendService.Singleton.reqAddInviter(long.Parse(mCom_InputField.text));
            mCom_InputField.text = string.Empty;
        }
    }

    public override void Init(object param)
    {
        base.Init(param);
        initCompents();
        // Input field and button are shown only when no referrer exists; the referrer id text only
        // when one does.
        bool referrerExist = FriendService.Singleton.introducerId != 0;

        mCom_InputField.gameObject.SetActive(!referrerExist);
        mTxtReferrerId.gameObject.SetActive(referrerExist);
        mBtnInviteOther.gameObject.SetActive(!referrerExist);

        setText("txtReferrerId", FriendService.Singleton.introducerId.ToString());
        // The level is shown here because the type-2 reward rows are gated on player level.
        setText("txtInviterNum", PlayerInfo.Singleton.level.ToString());
        List<SampleCell> cellList = new List<SampleCell>();
        List<t_friendinviteBean> dataList = BeanFactory.getFriendInviteListByType(2);
        foreach (var item in dataList)
        {
            SampleCell cell = SampleCell.create<CellFriendInviteAward>(mCellInviteAward, baseWindow, null, item);
            cellList.Add(cell);
        }
        mContainerVertical.setDatas(cellList);
        mContainerVertical.display();
        mCellInviteAward.SetActive(false);
    }

    public void setReferrerState(BaseEvent e)
    {
        if (e != null)
        {
            // The event data is converted to long. Zero brings back the input and button; any
            // other value hides them and shows that value as the referrer id.
            mCom_InputField.gameObject.SetActive(System.Convert.ToInt64(e.Data) == 0);
            mTxtReferrerId.gameObject.SetActive(!(System.Convert.ToInt64(e.Data) == 0));
            mBtnInviteOther.gameObject.SetActive(System.Convert.ToInt64(e.Data) == 0);
            setText("txtReferrerId", System.Convert.ToInt64(e.Data).ToString());
        }
    }
}
