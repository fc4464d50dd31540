/*
 * Holds one wing table row for the wing lists; a null bean leaves bean and mallId unset, and
 * GetName then returns "未知".
 */
using UnityEngine;

/// <summary>
/// 翅膀数据类
/// </summary>
public class HeroAttributeWingData : HeroAttributeDataBase
{
    public Data.Beans.t_wingBean bean;

    public HeroAttributeWingData(Data.Beans.t_wingBean bean)
    {
        if (bean == null)
        {
            return;
        }
        this.bean = bean;
        mallId = this.bean.t_mallId;
    }

    public override string GetName()
    {
        if (bean != null)
        {
            return bean.t_name;
        }
        return "未知";
    }
}
