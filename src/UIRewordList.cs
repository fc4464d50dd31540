/*
 * Shows a list of reward items by reusing clones of a template UIInterface. SetInfo takes rows of
 * item id and count and fills one pooled UIRewordListItem per row. It creates clones only when the
 * pool is too small and hides pooled items past the last row. Each item hides itself when its id
 * has no item table entry, and shows a claimed marker when isGet is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Data.Beans;
using Message;

//封装奖励Item
public class UIRewordList
{
    List<UIRewordListItem> itemList;
    UIInterface item;
    
    public UIRewordList(UIInterface item)
    {
        itemList = new List<UIRewordListItem>();
        this.item = item;
    }
    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="isGet">是否已领取</param>
    public void SetInfo(int[,] props,bool isGet)
    {
        int index= 0;
        for (int i = 0, row = props.GetLength(0); i < row; i++)
        {
            UIRewordListItem item = GetItem(index++);
            // Column 0 is the item id and column 1 is the count.
            item.SetPropsInfo(props[i,0],props[i,1],isGet);
        }
        // Leftover pooled items are hidden. For example, three rows with five pooled items hides
        // items 3 and 4, and an empty array hides them all.
        int count = itemList.Count - index;
        if (count <= 0)
            return;
        for (int i = 0; i < count; i++)
        {
            itemList[index + i].Hide();
        }
    }

    private UIRewordListItem GetItem(int index)
    {
        // The index is always the next position in order, so the pool grows by one clone at a
        // time.
        if (itemList.Count <= index)
        {
            UIInterface item = GameObject.Instantiate<UIInterface>(this.item);
            item.transform.setParentReset(this.item.transform, true);
            UIRewordListItem itemController = new UIRewordListItem(item);
            itemList.Add(itemController);
            return itemController;
        }
        else
        {
            return itemList[index];
        }
    }
}

public class UIRewordListItem : UIInterfaceItem
{
    public UIRewordListItem(UIInterface ins):base(ins)
    {

    }
    /// <summary>
    /// 设置道具信息
    /// </summary>
    public void SetPropsInfo(int propsId,int count,bool isGet)
    {
        t_itemBean bean = BeanFactory.getItemBean(propsId);
        if (bean == null)
        {
            Hide();
            return;
        }
        Show();
        setText("txt_count", count.ToString());
        setImage("img_item", bean.t_icon);
        setGameobjectActive("img_get",isGet);
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        // The active state is changed only when it differs.
        if(mInterface.gameObject.activeSelf)
            mInterface.gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示
    /// </summary>
    void Show()
    {
        if(!mInterface.gameObject.activeSelf)
            mInterface.gameObject.SetActive(true);
    }
}
