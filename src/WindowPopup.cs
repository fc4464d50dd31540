/*
 * Confirmation popup filled from a Hashtable parameter: title, content, button labels and optional
 * YES and NO callbacks. onShow stores these values. initData writes the texts and wires the right
 * and left buttons to the callbacks, or to a plain close when a callback is absent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class WindowPopup : BaseUIWindow
{
    Text mTxtTitle;
    Text mTxtContent;
    Button mBtnLeft;
    Text mTxtBtnLeft;
    Button mBtnRight;
    Text mTxtBtnRight;
    Button mBtnMid;
    Text mTxtBtnMid;
    Hashtable hashTable;
    string content;
    string title;
    string leftBtnTxt;
    string rightBtnTxt;
    UnityEngine.Events.UnityAction yesAction;
    UnityEngine.Events.UnityAction noAction;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxtTitle = getComponent<Text>(0);
        mTxtContent = getComponent<Text>(1);
        mBtnLeft = getComponent<Button>(2);
        mTxtBtnLeft = getComponent<Text>(3);
        mBtnRight = getComponent<Button>(4);
        mTxtBtnRight = getComponent<Text>(5);
        mBtnMid = getComponent<Button>(6);
        mTxtBtnMid = getComponent<Text>(7);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtTitle = null;
        mTxtContent = null;
        mBtnLeft = null;
        mTxtBtnLeft = null;
        mBtnRight = null;
        mTxtBtnRight = null;
        mBtnMid = null;
        mTxtBtnMid = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // A non-Hashtable parameter leaves hashTable as it was set by the previous show, since
        // clearComponents does not clear it.
        if (mWinParam != null && mWinParam is System.Collections.Hashtable)
            hashTable = mWinParam as System.Collections.Hashtable;

        content = hashTable.HashToString("Content");
        title = hashTable.HashToString("Title");
        yesAction = hashTable.HashToCallBack("YES");
        noAction = hashTable.HashToCallBack("NO");
        leftBtnTxt = hashTable.HashToString("rightBtnTxt");
        rightBtnTxt = hashTable.HashToString("leftBtnTxt");
        initData();
    }

    void initData()
    {
        setText(mTxtTitle, title);
        setText(mTxtContent, content);
        setText(mTxtBtnLeft, leftBtnTxt);
        setText(mTxtBtnRight, rightBtnTxt);
        // Right confirms and also closes; left runs noAction and also closes.
        if (yesAction != null)
        {
            mBtnRight.onClick.AddListener(yesCallBack);
        }
        else
        {
            mBtnRight.onClick.AddListener(onClose);
        }
        if(noAction !=null)
        {
            mBtnLeft.onClick.AddListener(noCallBaclk);
        }
        else
        {
            mBtnLeft.onClick.AddListener(onClose);
        }
    }

    /// <summary>
    /// The caller's action runs first and onClose only after it returns; an exception thrown by the
    /// action would skip the close.
    /// </summary>
    void yesCallBack()
    {
        yesAction();
        onClose();
    }

    void noCallBaclk()
    {
        noAction();
        onClose();
    }

    /// <summary>
    /// Only calls the base close; the yes and no wrappers and the fallback listeners all end here.
    /// </summary>
    public override void onClose()
    {
        base.onClose();
    }
}
