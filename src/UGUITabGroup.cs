using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Exclusive tabs: the UGUITab children that have no group of their own (or name this one) plus
/// tabs given this group in code. Callbacks receive the selected tab's intParam. With nothing
/// selected, the first shown tab is selected on Start.
/// </summary>
public class UGUITabGroup : MonoBehaviour
{
    public int autoCreateCount;

    private UGUITab mCurrent;
    private Action<int> mOnSelected;

    protected List<UGUITab> getTabs()
    {
        List<UGUITab> tabs = new List<UGUITab>();
        foreach (UGUITab tab in GetComponentsInChildren<UGUITab>(true))
        {
            if (tab.group == null && nearestGroup(tab) == this)
            {
                tab.group = this;
            }
            if (tab.group == this)
            {
                tabs.Add(tab);
            }
        }
        return tabs;
    }

    private static UGUITabGroup nearestGroup(UGUITab tab)
    {
        for (Transform t = tab.transform; t != null; t = t.parent)
        {
            UGUITabGroup g = t.GetComponent<UGUITabGroup>();
            if (g != null)
            {
                return g;
            }
        }
        return null;
    }

    private UGUITab getDefault()
    {
        UGUITab first = null;
        foreach (UGUITab tab in getTabs())
        {
            if (!tab.gameObject.activeSelf)
            {
                continue;
            }
            if (tab.isOn)
            {
                return tab;
            }
            if (first == null)
            {
                first = tab;
            }
        }
        return first;
    }

    protected virtual void Start()
    {
        if (mCurrent == null)
        {
            UGUITab tab = getDefault();
            if (tab != null)
            {
                Select(tab);
            }
        }
    }

    public void OnSelected(Action<int> callback)
    {
        mOnSelected = callback;
    }

    /// <summary>
    /// The selected tab's intParam, or -1 when the group has no tab to select.
    /// </summary>
    public int GetCurrentSelect()
    {
        if (mCurrent == null)
        {
            mCurrent = getDefault();
            if (mCurrent == null)
            {
                return -1;
            }
            mCurrent.SetState(true);
        }
        return mCurrent.intParam;
    }

    /// <summary>
    /// Selects the tab whose intParam is index.
    /// </summary>
    public void SelectIndex(int index)
    {
        foreach (UGUITab tab in getTabs())
        {
            if (tab.intParam == index)
            {
                Select(tab);
                return;
            }
        }
    }

    /// <summary>
    /// Makes autoCreateCount tabs from the first one, numbered from 0, and hides any beyond that.
    /// </summary>
    public void Create()
    {
        List<UGUITab> tabs = getTabs();
        UGUITab template = tabs[0];
        for (int i = 0; i < autoCreateCount || i < tabs.Count; i++)
        {
            if (i >= tabs.Count)
            {
                GameObject go = GameObject.Instantiate(template.gameObject, template.transform.parent);
                UGUITab tab = go.GetComponent<UGUITab>();
                tab.group = this;
                tabs.Add(tab);
            }
            tabs[i].intParam = i;
            tabs[i].SetState(false);
            tabs[i].gameObject.SetActive(i < autoCreateCount);
        }
        mCurrent = null;
    }

    public virtual void Select(UGUITab tab)
    {
        foreach (UGUITab t in getTabs())
        {
            t.SetState(t == tab);
        }
        if (mCurrent == tab)
        {
            return;
        }
        mCurrent = tab;
        if (mOnSelected != null)
        {
            mOnSelected(tab.intParam);
        }
    }

    public virtual void Click(UGUITab tab)
    {
        Select(tab);
    }
}
