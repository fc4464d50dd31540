/*
 * Help dialog that shows a title and content taken from a Hashtable window parameter under the
 * keys title and content; the close button just closes it.
 */
using System.Collections;
using UnityEngine.UI;

public class WindowHelpExplain : BaseUIWindow
{
    Text mTxtTitile;
    Button mBtnClose;
    Text mTxtContent;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxtTitile = getComponent<Text>(0);
        mBtnClose = getComponent<Button>(1);
        mTxtContent = getComponent<Text>(2);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtTitile = null;
        mBtnClose = null;
        mTxtContent = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose, true);
    }

    protected override void onShow()
    {
        base.onShow();

        Hashtable param = null;
        // Any parameter other than a Hashtable logs an error and calls onClose.
        if (mWinParam != null && mWinParam is System.Collections.Hashtable)
            param = mWinParam as System.Collections.Hashtable;
        else
        {
            Logger.err("帮助窗口[WindowHelpExplain]参数为空,打开失败");
            onClose();
        }
        display(param.HashToString("title"), param.HashToString("content"));
    }
     
    void display(string title, string content)
    {
        setText(mTxtTitile, title);
        setText(mTxtContent, content);
    }
}
