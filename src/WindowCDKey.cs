/*
 * Each OK press with a non-empty code sends one request to PlayerService. Results arrive through
 * event 101033 only while the listeners are on, and each one overwrites txt_result, which onShow
 * clears.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Redeems a gift code through PlayerService and shows the result of event 101033 (0 is success).
/// </summary>
public class WindowCDKey : BaseUIWindow
{
    private InputField mInputCode;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mInputCode = getComponent<InputField>("input_code");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mInputCode = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", onClose);
        addButtonListener("btn_ok", OnClickOk);
        SingletonTemplate<GED>.Singleton.ED.addListener(101033, OnResult);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101033, OnResult);
    }

    protected override void onShow()
    {
        base.onShow();
        setText("txt_result", string.Empty);
    }

    void OnClickOk()
    {
        // Trimming makes a code of only spaces count as empty, so a tip is shown and nothing is
        // sent.
        string code = mInputCode.text.Trim();
        if (code.Length == 0)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("请输入兑换码");
            return;
        }
        SingletonTemplate<PlayerService>.Singleton.reqCDKey(code);
    }

    void OnResult(BaseEvent e)
    {
        // Any non-zero result shows the invalid message.
        setText("txt_result", (int)e.Data == 0 ? "兑换成功" : "兑换码无效");
    }
}
