/*
 * Shows one attribute line given as a "description;value" string. Init splits on ';' and hides the
 * item unless there are exactly two parts; for example, "Attack;+10" fills both texts, while
 * "Attack" hides the item. Init never calls Show, so a hidden item stays hidden until Show is
 * called.
 */
using UnityEngine;
using Data.Containers;

public class UIRunePageInfoItem : UIInterfaceItem
{
    public UIRunePageInfoItem(UIInterface ins) : base(ins)
    {
    }

    public override void Init(object param)
    {
        string info = param as string;
        string[] infoArr = info.split(';');

        if (infoArr.Length != 2)
        {
            Hide();
            return;
        }

        setText("txt_desc", infoArr[0]);
        setText("txt_value", infoArr[1]);
     
    }

    public void Hide()
    {
        mInterface.gameObject.SetActive(false);
    }

    public void Show()
    {
        mInterface.gameObject.SetActive(true);
    }
}
