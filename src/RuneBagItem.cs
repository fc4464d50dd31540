/*
 * Pairs a rune bean with a bag count. When the bean is non-null, it also looks up the bean's
 * attribute bean from t_porperty; otherwise attributeBean stays null.
 */
using Data.Beans;
using Message;

/// <summary> 符文背包物品 </summary>
public class RuneBagItem
{
    public t_runeBean bean;
    /// <summary> 符文Count </summary>
    public int count;
    public t_attributeBean attributeBean;

    public RuneBagItem(t_runeBean bean, int count)
    {
        this.bean = bean;
        this.count = count;
        if (bean != null)
        {
            attributeBean = BeanFactory.getattributeBean(bean.t_porperty);
        }
    }
}
