using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class WindowChatBiaoqing : BaseUIWindow
{
    private Button mBtnClose;

    /// <summary>
    /// 表情容器
    /// </summary>
    private Button mBtnBiaoqing;
    private Button mBtnBiaoqing2;
    private Button mBtnBiaoqing3;
    private Button mBtnBiaoqing4;
    private Button mBtnBiaoqing5;
    private Button mBtnBiaoqing6;
    private Button mBtnBiaoqing7;
    private Button mBtnBiaoqing8;
    private Button mBtnBiaoqing9;
    private Button mBtnBiaoqing10;
    private Button mBtnBiaoqing11;
    private Button mBtnBiaoqing12;
    private Button mBtnBiaoqing13;
    private Button mBtnBiaoqing14;
    private Button mBtnBiaoqing15;
    private Button mBtnBiaoqing16;

    protected override void cacheComponents()
    {
        base.cacheComponents();

        mBtnClose = getComponent<Button>(0);

        mBtnBiaoqing = getComponent<Button>(1);
        mBtnBiaoqing2 = getComponent<Button>(2);
        mBtnBiaoqing3 = getComponent<Button>(3);
        mBtnBiaoqing4 = getComponent<Button>(4);
        mBtnBiaoqing5 = getComponent<Button>(5);
        mBtnBiaoqing6 = getComponent<Button>(6);
        mBtnBiaoqing7 = getComponent<Button>(7);
        mBtnBiaoqing8 = getComponent<Button>(8);
        mBtnBiaoqing9 = getComponent<Button>(9);
        mBtnBiaoqing10 = getComponent<Button>(10);
        mBtnBiaoqing11 = getComponent<Button>(11);
        mBtnBiaoqing12 = getComponent<Button>(12);
        mBtnBiaoqing13 = getComponent<Button>(13);
        mBtnBiaoqing14 = getComponent<Button>(14);
        mBtnBiaoqing15 = getComponent<Button>(15);
        mBtnBiaoqing16 = getComponent<Button>(16);
    }

    protected override void clearComponents()
    {
        base.clearComponents();

        mBtnClose = null;

        mBtnBiaoqing = null;
        mBtnBiaoqing2 = null;
        mBtnBiaoqing3 = null;
        mBtnBiaoqing4 = null;
        mBtnBiaoqing5 = null;
        mBtnBiaoqing6 = null;
        mBtnBiaoqing7 = null;
        mBtnBiaoqing8 = null;
        mBtnBiaoqing9 = null;
        mBtnBiaoqing10 = null;
        mBtnBiaoqing11 = null;
        mBtnBiaoqing12 = null;
        mBtnBiaoqing13 = null;
        mBtnBiaoqing14 = null;
        mBtnBiaoqing15 = null;
        mBtnBiaoqing16 = null;
    }

    protected override void addListeners()
    {
        base.addListeners();

        UGUIEventLestener.Get(mInterface.gameObject).onClick = OnClickClose;
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        mInterface.gameObject.removeComponent<UGUIEventLestener>();
    }

    protected override void onShow()
    {
        base.onShow();
        addButtonListener(mBtnBiaoqing, onBtnBiaoqingClick);
        addButtonListener(mBtnBiaoqing2, onBtnBiaoqing2Click);
        addButtonListener(mBtnBiaoqing3, onBtnBiaoqing3Click);
        addButtonListener(mBtnBiaoqing4, onBtnBiaoqing4Click);
        addButtonListener(mBtnBiaoqing5, onBtnBiaoqing5Click);
        addButtonListener(mBtnBiaoqing6, onBtnBiaoqing6Click);
        addButtonListener(mBtnBiaoqing7, onBtnBiaoqing7Click);
        addButtonListener(mBtnBiaoqing8, onBtnBiaoqing8Click);
        addButtonListener(mBtnBiaoqing9, onBtnBiaoqing9Click);
        addButtonListener(mBtnBiaoqing10, onBtnBiaoqing10Click);
        addButtonListener(mBtnBiaoqing11, onBtnBiaoqing11Click);
        addButtonListener(mBtnBiaoqing12, onBtnBiaoqing12Click);
        addButtonListener(mBtnBiaoqing13, onBtnBiaoqing13Click);
        addButtonListener(mBtnBiaoqing14, onBtnBiaoqing14Click);
        addButtonListener(mBtnBiaoqing15, onBtnBiaoqing15Click);
        addButtonListener(mBtnBiaoqing16, onBtnBiaoqing16Click);

        if (mWinParam != null && mWinParam is Vector3)
        {
            RectTransform rectTrans = getComponent<RectTransform>("obj_igBg");
            rectTrans.anchoredPosition3D = (Vector3)mWinParam;
        }
    }

    private void OnClickClose(GameObject go)
    {
        onClose();
    }

    private void onBtnBiaoqingClick()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing2Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing2.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing3Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing3.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing4Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing4.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing5Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing5.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing6Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing6.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing7Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing7.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing8Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing8.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing9Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing9.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing10Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing10.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing11Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing11.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing12Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing12.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing13Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing13.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing14Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing14.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing15Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing15.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
    private void onBtnBiaoqing16Click()
    {
        GED.Singleton.ED.dispatchEvent(GameEvent.UI_CHAT_EMOJI_ADD, mBtnBiaoqing16.transform.GetComponent<Image>().sprite.name);
        onClose();
    }
}
