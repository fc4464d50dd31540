/*
 * Shows a floating tooltip for an item or skill beside a UI object. onShow reads the Hashtable
 * parameter's "obj", "Type" and "id" entries, display fills the name and text from the matching
 * bean, and setWindowPos moves the window beside the target and schedules a close after 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using Data.Beans;
using DG.Tweening;


/// <summary>
/// UI中技能和道具详细的浮动窗口 
/// </summary>
public class WindowSkillItemExplain : BaseUIWindow
{
    private GameObject targetObj;
    private PublicSkillItemExplain type = PublicSkillItemExplain.Item;
    private Hashtable hashData;
    private int id;

    private Text mTxtName;
    private Text mTxtContent;
    private Image imgBg;
    private long notifyId;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        imgBg = getComponent<Image>("container_content");
        mTxtName = getComponent<Text>("container_name/txt_name");
        mTxtContent = getComponent<Text>("txt_content");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        hashData = null;
        mTxtName = null;
        mTxtContent = null;
        imgBg = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        if (mWinParam != null && mWinParam is Hashtable)
        {
            hashData = mWinParam as Hashtable;
        }
        else
        {
            // A parameter that is not a Hashtable closes the window at once.
            Logger.err("WindowSkillItemExplain 参数异常 打开失败");
            onClose();
            return;
        }
        targetObj = hashData.HashToGameObject("obj");
        type = hashData.HashToValue<PublicSkillItemExplain>("Type");
        id = hashData.HashToInt("id");
        // An id of 0 closes the window without showing anything.
        if (id == 0 )
        {
            onClose();
            return;
        }
        display();
        setWindowPos();
    }

    private void display()
    {
        switch (type)
        {
            // Items show t_name and t_desc; skills show t_introduce and t_explain.
            case PublicSkillItemExplain.Item:
                t_itemBean itemBean = BeanFactory.getItemBean(id);
                setWindowParm(itemBean.t_name, itemBean.t_desc);
                break;
            case PublicSkillItemExplain.Skill:
                t_skillBean skillBean = BeanFactory.getSkillBean(id);
                setWindowParm(skillBean.t_introduce, skillBean.t_explain);
                break;
        }
    }

    private void setWindowParm(string name, string content)
    {
        setText(mTxtName, name);
        setText(mTxtContent, content);
    }

    /// <summary>
    /// The window starts at the target's world position and then moves sideways by half the sum of
    /// its own width and the target's width, so widths 300 and 100 give a 200 shift. It moves left
    /// when worldToScreenPoint gives a positive x and right otherwise. scaleX(-1) is applied to the
    /// background only when its x scale is 1 in the left case, or -1 in the right case.
    /// </summary>
    private void setWindowPos()
    {
        float width = mWinPrefab.transform.GetComponent<RectTransform>().sizeDelta.x;
        float height = mWinPrefab.transform.GetComponent<RectTransform>().sizeDelta.y;
        var pos = targetObj.transform.position;

        mWinPrefab.transform.position = pos;
        var rectTransform = targetObj.transform.GetComponent<RectTransform>();
        var myRect = imgBg.GetComponent<RectTransform>();
        var targetWidth = rectTransform.sizeDelta.x;
        if (WindowManager.worldToScreenPoint(pos, SingletonTemplate<WindowManager>.Singleton.UICamera).x > 0)
        {
            mWinPrefab.transform.transform.GetComponent<RectTransform>().anchoredPosition -= new Vector2((width + targetWidth) / 2, 0);
            if (imgBg.transform.localScale.x == 1)
            {
                myRect.scaleX(-1);
            }
        }
        else
        {
            mWinPrefab.transform.transform.GetComponent<RectTransform>().anchoredPosition += new Vector2((width + targetWidth) / 2, 0);
            if (imgBg.transform.localScale.x == -1)
            {
                myRect.scaleX(-1);
            }
        }
        // The pending close is cancelled first, so reopening restarts the 2-second timer instead
        // of closing early.
        stopCoroutine(notifyId);
        notifyId = delayCall(2f, onClose);
    }
}
