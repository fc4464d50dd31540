/*
 * Holds one box stack: its id, its count and the box bean looked up at construction.
 */
using Data.Beans;

public class TimeBoxItem
{
    public int count;
    public int id;

    public t_boxBean bean;

    public TimeBoxItem(int id,int count)
    {
        this.id = id;
        this.count = count;

        bean = BeanFactory.getBoxBean(id);
    }
}
