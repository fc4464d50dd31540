/*
 * Shows a list of attribute lines by reusing a growing pool of UIRunePageInfoItem clones made from
 * a hidden template. Every SetInfo overload ends in the list version: an attribute id is looked up
 * as a bean, a bean becomes strings, and the strings fill the pool in order. Show and Hide switch
 * the template's parent object, and only when its state differs.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;

public class RuneAttributeInfo
{
    public RuneAttributeInfo(UIInterface ins)
    {
        ins_attItem = ins;
        // The template is only used as the source for clones, so it stays hidden.
        ins.gameObject.SetActive(false);
        items = new List<UIRunePageInfoItem>();
    }
    UIInterface ins_attItem;
   
    List<UIRunePageInfoItem> items;
    /// <summary>
    /// Items are never removed. With 5 pooled items and 3 strings, the first 3 are shown and
    /// re-initialised and the other 2 stay hidden. With 7 strings, 2 new items are created.
    /// </summary>
    public void SetInfo(List<string> attList)
    {
        foreach (var item in items)
        {
            item.Hide();
        }
        int n = 0;
        foreach (var item in attList)
        {
            if (n < items.Count)
            {
                items[n].Show();
                items[n].Init(item);
            }
            else
            {
                items.Add(CreateItem(item));
            }
            n++;
        }
    }
    public void SetInfo(t_attributeBean bean)
    {
        // A null bean clears the display by passing an empty list, which hides every pooled item.
        if(bean == null)
        {
            SetInfo(new List<string>());
            return;
        }
        var v = BeanFactory.getArrributeInfo(bean);
        SetInfo(v);
    }
    public void SetInfo(int attId)
    {
        var bean = BeanFactory.getattributeBean(attId);
        SetInfo(bean);
    }
    UIRunePageInfoItem CreateItem(string v)
    {
        var ins = GameObject.Instantiate(ins_attItem);
        ins.transform.setParentReset(ins_attItem.transform, true);
        UIRunePageInfoItem item = new UIRunePageInfoItem(ins);
        item.Init(v);
        return item;
    }
    public void Show()
    {
        GameObject o = ins_attItem.transform.parent.gameObject;
        if (!o.activeSelf)
        {            
            o.SetActive(true);
        }
    }
    public void Hide()
    {
        GameObject o = ins_attItem.transform.parent.gameObject;
        if (o.activeSelf)
        {
            o.SetActive(false);
        }
    }
}
