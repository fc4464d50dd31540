/*
 * Adds up the stats of several attribute rows into four bars: life, move, bubble count and power.
 * It writes each bar to a step slider and to a "value/max" label. The dictionary keys are also the
 * slider names, and replacing "com" with "txt" gives the label names.
 */
using System;
using System.Collections.Generic;
using Data;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class MacthHeroAttribute : UIInterfaceItem
{
    Dictionary<string, AttributeData> atts;

    public MacthHeroAttribute(UIInterface ins) : base(ins)
    {
        // Each key must match a child slider's name, because SetBaseAttribute looks components up
        // by key.
        atts = new Dictionary<string, AttributeData>();
        atts.Add("com_life", new AttributeData());
        atts.Add("com_move", new AttributeData());
        atts.Add("com_popo", new AttributeData());
        atts.Add("com_power", new AttributeData());
    }

    public void SetInfo(List<int> attributeId)
    {
        //Clear
        foreach (var v in atts)
        {
            // Only value and maxValue are reset. addValue and addMaxValue keep whatever they hold
            // and are still added in SetBaseAttribute.
            v.Value.value = 0;
            v.Value.maxValue = 0;
        }

        foreach (var id in attributeId)
        {
            // Id 0 and ids without a bean are skipped, so an empty or all-zero list leaves each
            // base total at 0/0.
            if (id == 0) continue;
            t_attributeBean attributeBean = BeanFactory.getattributeBean(id);
            if (attributeBean == null) continue;

            atts["com_life"].value += attributeBean.t_hp;
            atts["com_life"].maxValue += attributeBean.t_hp_max;

            atts["com_move"].value += attributeBean.t_speed_base;
            atts["com_move"].maxValue += attributeBean.t_speed_max;

            atts["com_popo"].value += attributeBean.t_popocount;
            atts["com_popo"].maxValue += attributeBean.t_popocount_max;

            atts["com_power"].value += attributeBean.t_popo_damage_area;
            atts["com_power"].maxValue += attributeBean.t_popo_damage_area_max;
        }

        foreach (var kv in atts)
        {
            SetBaseAttribute(kv.Value, kv.Key);
        }
    }

    private void SetBaseAttribute(AttributeData data, string stepName)
    {
        UGUIStepSilder silder = this.getComponent<UGUIStepSilder>(stepName);
        int value = data.value + data.addValue;
        int maxValue = data.maxValue + data.addMaxValue;

        switch (stepName)
        {
            case "com_life":
                // Life is shown in hundreds using integer division. For example, raw 250/400
                // displays as 2/4.
                maxValue /= 100;
                value /= 100;
                break;
            case "com_move":
                // Move is divided by the integer parameter of global bean 1108. For example, with
                // a step of 50, raw 300/600 displays as 6/12. Bubble count and power are shown
                // unscaled.
                int step = BeanFactory.getGlobalBean(1108).t_int_param;
                maxValue /= step;
                value /= step;
                break;
        }

        silder.SetValue(maxValue, value);

        // For example, "com_life" becomes "txt_life", the label that sits with that slider.
        string txtName = stepName.Replace("com", "txt");

        setText(txtName, value + "/" + maxValue);
    }
}
