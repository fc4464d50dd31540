/*
 * Fills a rune-change panel with a unit's current rune and, in the second overload, a replacement
 * rune beside it. The one-rune overload hides the new-rune group and fills only the old side. The
 * two-rune overload shows that group, looks up the new rune's bean by id, and uses one background
 * sprite for both sides. Show and Hide touch the panel root only when its active state differs.
 */
using UnityEngine;

public class UIRuneChange : UIInterfaceItem
{
    public RuneUnit unit;
    public int newRuneId;

    public UIRuneChange(UIInterface ins) : base(ins)
    {
    }

    public void SetInfo(RuneUnit unit, string bg)
    {
        this.unit = unit;

        getGameobject("obj_runeNew").SetActive(false);
        Data.Beans.t_runeBean bean = unit.runeBean;
        setImage("img_runeBg_old", bg);
        // The name line is the level, then the name in angle brackets; for example, level 3 and
        // name X give "3级<X>".
        setText("txt_name_old", string.Format("{0}级<{1}>", bean.t_level, bean.t_name));
        setText("txt_desc_old", bean.t_desc);
        setImage("img_runeIcon_old", bean.t_icon1);
    }

    public void SetInfo(RuneUnit unit, int newId, string bg)
    {
        this.unit = unit;
        newRuneId = newId;

        getGameobject("obj_runeNew").SetActive(true);
        setImage("img_runeBg_old", bg);
        setImage("img_runeBg_new", bg);

        Data.Beans.t_runeBean oldBg = unit.runeBean;
        Data.Beans.t_runeBean newBg = BeanFactory.getRuneBean(newId);

        setText("txt_name_old", string.Format("{0}级<{1}>", oldBg.t_level, oldBg.t_name));
        setText("txt_name_new", string.Format("{0}级<{1}>", newBg.t_level, newBg.t_name));

        setText("txt_desc_old", oldBg.t_desc);
        setText("txt_desc_new", newBg.t_desc);

        setImage("img_runeIcon_old", oldBg.t_icon1);
        setImage("img_runeIcon_new", newBg.t_icon1);
    }

    public void Show()
    {
        if (!mInterface.gameObject.activeSelf)
        {
            mInterface.gameObject.SetActive(true);
        }
    }

    public void Hide()
    {
        if (mInterface.gameObject.activeSelf)
        {
            mInterface.gameObject.SetActive(false);
        }
    }
}
