/*
 * A list cell for a held rune, showing its icon, its description and its count as "X" followed by
 * the number. onShow reads the item and a shared XProperty from mDatas, in that order. A click
 * publishes this cell through the property, so the owning list decides which cell gets OnSelect
 * and which gets CancelSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISelectRuneCell : SampleUICell
{

    XProperty<UISelectRuneCell> onSelectItem;

    public RuneBagItem item;

    Text txt_desc;
    Text txt_count;
    Image img_bg;
    /// <summary>
    /// Kept across re-shows, so the SetBg call in onShow restores the highlight.
    /// </summary>
    bool isSelect = false;

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();

        item = mDatas[0] as RuneBagItem;
        onSelectItem = mDatas[1] as XProperty<UISelectRuneCell>;

        txt_desc = getComponent<Text>("txt_desc");
        txt_count = getComponent<Text>("txt_coun");
        img_bg = getComponent<Image>("img_bg");

        setImage("img_icon", item.bean.t_icon1);
        txt_desc.text = item.bean.t_desc;
        txt_count.text = "X" + item.count;
        SetBg();

        addButtonListener(mInterface.GetComponent<Button>(), OnClick, true);
    }

    void SetBg()
    {
        string bgName = isSelect ? "mw_di04" : "mw_di03";
        Res.Singleton.SetImageSprite(img_bg, bgName);
    }

    void OnClick()
    {
        onSelectItem.setProperty(this);
    }

    /// <summary>
    /// The flag is stored here and the background is redrawn.
    /// </summary>
    public void OnSelect()
    {
        isSelect = true;
        SetBg();
    }

    public void CancelSelect()
    {
        isSelect = false;
        SetBg();
    }
}
