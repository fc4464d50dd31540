/*
 * Fills one reward entry from an item bean and a count: icon, name and count text, plus the bean's
 * background sprite on this item's own image.
 */
using Data.Beans;

public class BoxRewardItem:UIInterfaceItem 
{
    public BoxRewardItem(UIInterface ins) :
        base(ins)
    {
        
    }

    public void SetInfo(t_itemBean bean,int count)
    {
        setImage("img_icon", bean.t_icon);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mInterface.GetComponent<UIImage>(), bean.t_bg_icon);
        setText("txt_count", count.ToString());
        setText("txt_name", bean.t_name);
    }
    public void Show()
    {
        SetActive(true);
    }
}
