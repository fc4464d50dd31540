/*
 * Text input dialog whose title, placeholder, cost and validation depend on an InputWindowType
 * read from a Hashtable parameter. onShow stores the YES and NO callbacks and the button labels,
 * then applies the input type, the texts and the optional cost. The right button validates the
 * text, checks that the cost is affordable and enforces per-type length and character rules. It
 * then passes the text to the YES callback and closes. The left button defers to the NO callback
 * when one is given.
 */
using System.Collections;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class WindowInputAction : BaseUIWindow
{
    Text mTxtTitle;
    InputField mCom_InputField;
    GameObject mCom_Consumables;
    Image mImgIcon;
    Text mTxtNum;
    Button mBtnleft;
    Text mTxtBtnLeft;
    Button mBtnRight;
    Text mTxtBtnRight;

    Text txtInputTip;

    string leftBtnTxt;
    string rightBtnTxt;
    UnityEngine.Events.UnityAction<string> yesAction;
    UnityEngine.Events.UnityAction noAction;
    Hashtable hashTable;
    private InputWindowType type;
    bool isNeedConsumable = false;
    int consumableType = 0;
    int consumableNum = 0;
    int consumableId = 0;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxtTitle = getComponent<Text>(0);
        mCom_InputField = getComponent<InputField>(1);
        // The placeholder is the child named Placeholder under the input field; setInputType
        // writes the type-specific hint into it.
        txtInputTip = mCom_InputField.transform.Find("Placeholder").GetComponent<Text>();
        mCom_Consumables = getGameobject(2);
        mImgIcon = getComponent<Image>(3);
        mTxtNum = getComponent<Text>(4);
        mBtnleft = getComponent<Button>(5);
        mTxtBtnLeft = getComponent<Text>(6);
        mBtnRight = getComponent<Button>(7);
        mTxtBtnRight = getComponent<Text>(8);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtTitle = null;
        mCom_InputField = null;
        txtInputTip = null;
        mCom_Consumables = null;
        mImgIcon = null;
        mTxtNum = null;
        mBtnleft = null;
        mTxtBtnLeft = null;
        mBtnRight = null;
        mTxtBtnRight = null;
        yesAction = null;
        noAction = null;
        hashTable = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        // The left button cancels and the right button confirms.
        addButtonListener(mBtnleft, onBtnCancelClick, true);
        addButtonListener(mBtnRight, onBtnSureClick, true);
    }

    protected override void onShow()
    {
        base.onShow();
        if (mWinParam != null && mWinParam is System.Collections.Hashtable)
            hashTable = mWinParam as System.Collections.Hashtable;

        type = (InputWindowType)hashTable.HashToInt("Type");
        yesAction = hashTable.HashToCallBack<string>("YES");
        noAction = hashTable.HashToCallBack("NO");
        leftBtnTxt = hashTable.HashToString("leftBtnTxt");
        rightBtnTxt = hashTable.HashToString("rightBtnTxt");
        // Order matters: setInputType and initWindow read type, and setConsumables reads type and
        // fills the cost fields that onBtnSureClick checks.
        setInputType(type);
        initWindow();
        setConsumables();
    }

    void initWindow()
    {
        setText(mTxtTitle, getTitle(type));
        setText(mTxtBtnLeft, leftBtnTxt);
        setText(mTxtBtnRight, rightBtnTxt);
    }

    void setInputType(InputWindowType type)
    {
        switch (type)
        {
            case InputWindowType.ChangeName:
                // A characterLimit of 0 removes the InputField's own limit, so length is enforced
                // only by the byte check in onBtnSureClick.
                mCom_InputField.characterLimit = 0;
                mCom_InputField.contentType = InputField.ContentType.Standard;
                txtInputTip.text = "请输入你的昵称，长度不超过7个字";
                break;
            case InputWindowType.ChangeSign:
                mCom_InputField.characterLimit = 0;
                mCom_InputField.contentType = InputField.ContentType.Standard;
                txtInputTip.text = "请输出个性签名，长度不超过20字";
                break;

            // Normal keeps the field's current content type and placeholder.
            case InputWindowType.Normal:
                mCom_InputField.characterLimit = 0;
                break;
        }
    }
    string getTitle(InputWindowType type)
    {
        switch (type)
        {
            case InputWindowType.Normal:
                return "请输入内容";
            case InputWindowType.ChangeName:
                return "修改昵称";
            case InputWindowType.ChangeSign:
                return "修改个性签名";
            default:
                return "请输入内容";
        }
    }
    void setConsumables()
    {
        // Reset on every show so that a previous ChangeName cost does not carry over to another
        // type.
        isNeedConsumable = false;
        switch (type)
        {
            case InputWindowType.Normal:
                mCom_Consumables.gameObject.SetActive(false);
                break;
            case InputWindowType.ChangeName:
                t_globalBean gBen = BeanFactory.getGlobalBean(1038);
                if (gBen.t_string_param.isNullOrEmpty())
                {
                    mCom_Consumables.gameObject.SetActive(false);
                }
                else
                {
                    isNeedConsumable = true;
                    // The string param holds type_id_count separated by underscores. For example,
                    // "1_2001_5" means 5 of item 2001, while type 0 treats the id as a MoneyType.
                    string[] arr = gBen.t_string_param.split('_');
                    consumableType = int.Parse(arr[0]);
                    consumableNum = int.Parse(arr[2]);
                    consumableId = int.Parse(arr[1]);
                    // Types other than 0 and 1 still set isNeedConsumable, but they show no icon
                    // and are not checked on confirm.
                    if (consumableType == 0)
                    {
                        MoneyType currenyType = (MoneyType)consumableId;
                        Res.Singleton.SetImageSprite(mImgIcon, PlayerInfo.Singleton.getMoneyImgNameByType(currenyType));
                        setText(mTxtNum, arr[2]);
                        consumableId = int.Parse(arr[1]);
                    }
                    else if (consumableType == 1)
                    {
                        var bean = BeanFactory.getItemBean(consumableId);
                        Res.Singleton.SetImageSprite(mImgIcon, bean.t_icon);
                        setText(mTxtNum, arr[2]);
                    }
                }
                break;
            case InputWindowType.ChangeSign:
                mCom_Consumables.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    private void onBtnSureClick()
    {
        string inputStr = mCom_InputField.text;
        // Checks run in this order: empty text, then cost, then type-specific length and
        // characters. The first failure shows a two-second tip and keeps the window open.
        if (inputStr.isNullOrEmpty())
        {
            PublicWindowManager.Singleton.openTipWindow("请输入内容~", 2.0f);
            return;
        }
        // Affordability is only checked here; nothing in this window deducts the cost.
        if (isNeedConsumable)
        {
            if (consumableType == 0)
            {
                if (!PlayerInfo.Singleton.getPlayerMoneyIsEnough((MoneyType)consumableId, consumableNum))
                {
                    PublicWindowManager.Singleton.openTipWindow("玩家货币不足~", 2.0f);
                    return;
                }
            }
            else if (consumableType == 1)
            {
                if (BagService.Singleton.getItemNum(consumableId) < consumableNum)
                {
                    PublicWindowManager.Singleton.openTipWindow("玩家道具不足~", 2.0f);
                    return;
                }
            }
        }       

        if (type == InputWindowType.ChangeName)
        {
            // Length is counted in bytes of Encoding.Default, not in characters. With a
            // three-byte-per-character encoding, 21 bytes allow 7 Chinese characters, while
            // one-byte letters allow 21.
            int num = System.Text.Encoding.Default.GetByteCount(inputStr);
            if (num > 21)
            {
                PublicWindowManager.Singleton.openTipWindow("昵称不能超过7个字~", 2.0f);
                return;
            }
            // Accepts only ideographs in the 一 to 龥 range, ASCII letters and digits, with at least
            // one character; spaces and punctuation fail.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("^[一-龥A-Za-z0-9]+$");
            if (!reg.IsMatch(inputStr))
            {
                PublicWindowManager.Singleton.openTipWindow("名字不能包含特殊符号~", 2.0f);
                return;
            }
        }
        else if (type == InputWindowType.ChangeSign)
        {
            // Uses the same byte counting: 60 bytes at three bytes per character gives the
            // 20-character limit named in the tip.
            int num = System.Text.Encoding.Default.GetByteCount(inputStr);
            if (num > 60)
            {
                PublicWindowManager.Singleton.openTipWindow("个性签名不能超过20个字~", 2.0f);
                return;
            }
        }
        yesAction(inputStr);
        onClose();
    }

    private void onBtnCancelClick()
    {
        // With a NO callback the window is not closed here; closing is left to that callback.
        if (noAction != null)
            noAction();
        else
            onClose();
    }
}
