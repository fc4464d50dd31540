/*
 * Gathers common popups behind calls that build parameters, usually a Hashtable, and open a named
 * window on the Center layout through Facade.WindowManager. The help, reward and show windows open
 * only while closed, so a second call is ignored. The yes/no and input dialogs instead close an
 * open window and drop the new request. Tip and item-explain windows go through repeatOpen.
 */
using Message;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class PublicWindowManager : SingletonTemplate<PublicWindowManager>
{
    /// <summary>
    /// Scroll notice texts pile up here. The window is only opened while closed, so texts sent
    /// while it is open are just queued.
    /// </summary>
    public Queue<string> msgQueue;
    public List<ResBagAddItemShow.ShowItem> giftList;

    public PublicWindowManager()
    {
        msgQueue = new Queue<string>();
        // Created empty with the manager; nothing in this class adds to it.
        giftList = new List<ResBagAddItemShow.ShowItem>();
    }

    /// <summary>
    /// 滚动字幕
    /// </summary>
    /// <param name="content">内容</param>
    public void openRollNoticeWin(string content)
    {
        msgQueue.Enqueue(content);
        if (!Facade.WindowManager.isWindowOpen("WindowRollNotifier"))
        {
            Facade.WindowManager.open("WindowRollNotifier", null, UILayout.Center, UILayer.Notice);
        }
    }
    
    /// <summary>
    /// 普通哄平提示
    /// </summary>
    /// <param name="content">提示内容</param>
    public void openUpTipWindow(string content)
    {
        // Same as openTipWindow with its default display time of 2.
        var hash = TemplateFactory.creatTipHashByType(content, 2f);
        Facade.WindowManager.repeatOpen("WindowTipNotifier", hash, UILayout.Center, UILayer.Notice);
    }

    /// <summary>
    /// 普通哄平提示
    /// </summary>
    /// <param name="content">提示内容</param>
    public void openTipWindow(string content,float time= 2f)
    {
        var hash = TemplateFactory.creatTipHashByType(content, time);
        Facade.WindowManager.repeatOpen("WindowTipNotifier", hash, UILayout.Center, UILayer.Notice);
    }

    /// <summary>
    /// 打开带是否按钮的弹窗
    /// </summary>
    /// <param name="content">提示内容</param>
    /// <param name="yesCallBack">是按钮回调</param>
    /// <param name="noCallBack">否按钮回调</param>
    public void openPopWindow(string content, UnityAction yesCallBack, UnityAction noCallBack = null, string leftTxt = "确定", string rihgtTxt = "取消", string title = "提示")
    {
        Hashtable hash = TemplateFactory.creatPopWindowHash(title, content, leftTxt, rihgtTxt, yesCallBack, noCallBack);
        // Works as a toggle. If a popup is already open it is closed and this request's hash is
        // discarded, so its callbacks are never shown; only a call made while the popup is closed
        // opens the dialog.
        if (Facade.WindowManager.isWindowOpen("WindowPopup"))
        {
            Facade.WindowManager.close("WindowPopup");
        }
        else
        {
            Facade.WindowManager.open("WindowPopup", hash, UILayout.Center, UILayer.Popup);
        }
    }

    /// <summary>
    /// 打开带输入框的弹窗
    /// </summary>
    /// <param name="yesCallBack">是按钮回调</param>
    /// <param name="noCallBack">否按钮回调</param>
    public void openInputWindow(InputWindowType type, UnityAction<string> yesCallBack, UnityAction noCallBack = null, string leftTxt = "取消", string rihgtTxt = "确定")
    {
        // The window gets its callbacks and texts only through these string keys. Default button
        // texts are the reverse of openPopWindow's: here the left one is 取消 and the right one 确定.
        Hashtable hash = new Hashtable();
        hash.Add("YES", yesCallBack);
        hash.Add("NO", noCallBack);
        hash.Add("Type", (int)type);
        hash.Add("leftBtnTxt", leftTxt);
        hash.Add("rightBtnTxt", rihgtTxt);
        // Same toggle rule as openPopWindow: an open input window is closed and the new request
        // dropped.
        if (Facade.WindowManager.isWindowOpen("WindowInputAction"))
        {
            Facade.WindowManager.close("WindowInputAction");
        }
        else
        {
            Facade.WindowManager.open("WindowInputAction", hash, UILayout.Center, UILayer.Popup);
        }
    }

    /// <summary>
    /// 物品说明弹窗
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <param name="targetObj"></param>
    public void openItemExlpain(PublicSkillItemExplain type, int id, GameObject targetObj)
    {
        var hash = TemplateFactory.creatItemExplainHash(type, id, targetObj);
        Facade.WindowManager.repeatOpen("WindowSkillItemExplain", hash, UILayout.Center, UILayer.Popup);
    }

    /// <summary>
    /// 帮助说明弹窗
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="content">内容(自动判断是否需要换行)</param>
    public void openHelpExplainWin(string title, string content)
    {
        Hashtable hash = new Hashtable();
        hash.Add("title", title);
        hash.Add("content", content);
        // A call while the help window is open is ignored, keeping the current title and content.
        if (!Facade.WindowManager.isWindowOpen("WindowHelpExplain"))
        {
            Facade.WindowManager.open("WindowHelpExplain", hash, UILayout.Center, UILayer.Popup);
        }
    }

    /// <summary>
    /// 帮助说明弹窗
    /// </summary>
    /// <param name="titleID">标题配置id</param>
    /// <param name="contentID">内容配置id(自动判断是否需要换行)</param>
    public void openHelpExplainWin(int titleID, int contentID)
    {
        Hashtable hash = new Hashtable();
        // Resolves both texts from language config ids, then builds the same hash as the string
        // overload.
        string title = BeanFactory.getLanguageContent(titleID);
        string content = BeanFactory.getLanguageContent(contentID);
        hash.Add("title", title);
        hash.Add("content", content);
        if (!Facade.WindowManager.isWindowOpen("WindowHelpExplain"))
        {
            Facade.WindowManager.open("WindowHelpExplain", hash, UILayout.Center, UILayer.Popup);
        }
    }

    /// <summary>
    /// 通用获取物品弹窗
    /// </summary>
    public void openGiftItemListShow()
    {
        // Opens with no parameters; a call while it is open does nothing.
        if (!Facade.WindowManager.isWindowOpen("WindowGetItemListShow"))
        {
            Facade.WindowManager.open("WindowGetItemListShow", null, UILayout.Center, UILayer.Popup);
        }
    }
    
    /// <summary>
    /// 获得宝箱奖励
    /// </summary>
    public void openBoxReward()
    {
        if (!Facade.WindowManager.isWindowOpen("WindowBoxReward"))
        {
            Facade.WindowManager.open("WindowBoxReward", null, UILayout.Center, UILayer.Popup);
        }
    }

    /// <summary>
    /// 展示获取的英雄或皮肤
    /// </summary>
    /// <param name="id"> 英雄或皮肤上的 不分类的id</param>
    /// <param name="type">英雄or皮肤</param>
    /// <param name="time">皮肤的时间 永久-1</param> 
    public void openGetHeroOrSkinShow(int id, HeroSkinShow type, int time = -1)
    {
        Hashtable hash = new Hashtable();
        // The enum is stored as an int, and time keeps -1 for the permanent case described above.
        hash.Add("id", id);
        hash.Add("type", (int)type);
        hash.Add("time", time);

        if (!Facade.WindowManager.isWindowOpen("WindowGetHeroSkinShow"))
        {
            Facade.WindowManager.open("WindowGetHeroSkinShow", hash, UILayout.Center, UILayer.Popup);
        }
    }

    public void openServiceDataWindow()
    {
        // Delegates to the WaitData singleton instead of the window manager.
        WaitData.Singleton.OpenWait();
    }

    public void closeServiceDataWindow()
    {
        WaitData.Singleton.CloseWait();
    }
}
