using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One tab of a UGUITabGroup. intParam is the value the group reports when this tab is selected;
/// onObj is shown while selected and offObj while not.
/// </summary>
public class UGUITab : MonoBehaviour, IPointerClickHandler
{
    public UGUITabGroup group;
    public int intParam;
    public GameObject onObj;
    public GameObject offObj;

    private bool mIsOn;

    /// <summary>
    /// Setting true selects the tab through its group, as a click does.
    /// </summary>
    public bool isOn
    {
        get { return mIsOn; }
        set
        {
            if (value && group != null)
            {
                group.Select(this);
                return;
            }
            SetState(value);
        }
    }

    public void SetState(bool on)
    {
        mIsOn = on;
        if (onObj != null)
        {
            onObj.SetActive(on);
        }
        if (offObj != null)
        {
            offObj.SetActive(!on);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (group != null)
        {
            group.Click(this);
        }
    }
}
