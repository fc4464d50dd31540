using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tabs that switch on and off on their own; callbacks receive the intParams of all tabs that are on.
/// </summary>
public class UGUIMultipleTap : UGUITabGroup
{
    private Action<List<int>> mOnSelectedList;

    public void OnSelected(Action<List<int>> callback)
    {
        mOnSelectedList = callback;
    }

    protected override void Start()
    {
        notify();
    }

    public override void Select(UGUITab tab)
    {
        tab.SetState(true);
        notify();
    }

    public override void Click(UGUITab tab)
    {
        if (tab.isOn)
        {
            tab.SetState(false);
            notify();
            return;
        }
        Select(tab);
    }

    /// <summary>
    /// The intParams of the tabs that are on.
    /// </summary>
    public List<int> GetSelected()
    {
        List<int> list = new List<int>();
        foreach (UGUITab tab in getTabs())
        {
            if (tab.isOn)
            {
                list.Add(tab.intParam);
            }
        }
        return list;
    }

    private void notify()
    {
        if (mOnSelectedList != null)
        {
            mOnSelectedList(GetSelected());
        }
    }
}
