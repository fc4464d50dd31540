/*
 * Fills a hero attribute panel. The constructor registers each displayed stat under a data key,
 * with the text element it writes and a display format. SetBaseAttribute loads base values from
 * the hero's level and attribute tables. SetAddAttribute sums bonus values from a list of
 * attribute ids plus the hero's rune page. Both paths update the shared AttributeData records in
 * place and pass them to SetDetileInfo, which writes colored text; four of the stats also drive
 * step sliders. SetBaseAttribute should run first because it stores the hero id that the rune
 * lookup and the rune-page button read, and it never resets bonus fields, so the shown totals
 * include the bonuses last summed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Message;
using Data.Containers;
using UnityEngine.UI;
using Data.Beans;
using DG.Tweening;

public class HeroAttributeBaseInfo : UIInterfaceItem
{
    /// <summary>
    /// Keyed by stat key such as "t_hp", not by text name; both public entry points read and mutate
    /// these same records.
    /// </summary>
    Dictionary<string, AttributeData> attributeDatas;
    RuneAttributeInfo runeInfo;
    ScrollRect com_Scrollview;
    /// <summary>
    /// Assigned only in SetBaseAttribute; SetAddAttribute and OnClickShowRunePage use whatever
    /// value it holds when they run.
    /// </summary>
    int heroId;

    /// <summary>
    /// Registers 13 stats in a fixed set of keys; every later lookup indexes attributeDatas
    /// directly, so a key missing here would throw KeyNotFoundException there.
    /// </summary>
    public HeroAttributeBaseInfo(UIInterface ins, BaseUIWindow win):base(ins, win)
    {
        addButtonListener("btn_showMingwen", OnClickShowRunePage);
        runeInfo = new RuneAttributeInfo(getComponent<UIInterface>("ins_attItem"));
        com_Scrollview = getComponent<ScrollRect>("com_Scrollview");

        //属性
        attributeDatas = new Dictionary<string, AttributeData>();
        SetAttribute("txt_exp", "exp");
        SetAttribute("txt_hp", "t_hp");
        SetAttribute("txt_mp", "t_mp");
        SetAttribute("txt_move", "t_speed");
        SetAttribute("txt_popoCount", "t_popocount");
        SetAttribute("txt_popoArea", "t_popo_damage");
        // Format codes read by SetDetileInfo: 0 is "value / max", 1 is the value alone, 2 is a
        // percentage of hundredths, 3 is the plain value.
        SetAttribute("txt_mp_recovery", "t_mp_recovery", 1);
        SetAttribute("txt_critical_rate", "t_critical_rate", 2);
        SetAttribute("txt_critical_addtion", "t_critical_addtion", 2);
        SetAttribute("txt_boom_attack", "t_boom_attack", 3);
        SetAttribute("txt_touch_attack", "t_touch_attack", 3);
        SetAttribute("txt_bomb_defence", "t_bomb_defence", 3);
        SetAttribute("txt_touch_defence", "t_touch_defence", 3);
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so each stat key may be registered only once.
    /// </summary>
    private void SetAttribute(string txtName, string key, int type = 0)
    {
        AttributeData data = new AttributeData();
        data.textName = txtName;
        data.type = type;
        attributeDatas.Add(key, data);
    }

    /// <summary>
    /// The rune panel is refreshed before the level lookup, so it still updates when no level row
    /// exists and the method returns early.
    /// </summary>
    public void SetBaseAttribute(int heroId, int level, int curExp)
    {
        this.heroId = heroId;
        SetRuneInfo(heroId);

        t_hero_levelBean levelBean = BeanFactory.getHeroLevelBean(heroId, level);
        if (levelBean == null)
            return;

        t_hero_levelBean nextLevelBean = BeanFactory.getHeroLevelBean(heroId, level);

        t_attributeBean attBean = BeanFactory.getattributeBean(levelBean.t_attributeId);

        AttributeData data = attributeDatas["exp"];
        data.value = curExp;
        // Exp uses a level row's t_level_exp as its maximum, and 0 when that row is missing.
        if(nextLevelBean == null) data.maxValue = 0;
        else data.maxValue = nextLevelBean.t_level_exp;
        SetDetileInfo(data);

        data = attributeDatas["t_hp"];
        data.value = attBean.t_hp;
        data.maxValue = attBean.t_hp_max;
        SetDetileInfo(data);
        // Only hp, speed, bubble count and bubble area also update a slider; mp and the later
        // stats are text only.
        SetBaseAttribute(data, "com_life");

        data = attributeDatas["t_mp"];
        data.value = attBean.t_mp_base;
        data.maxValue = attBean.t_mp_max;
        SetDetileInfo(data);

        data = attributeDatas["t_speed"];
        data.value = attBean.t_speed_base;
        data.maxValue = attBean.t_speed_max;
        SetDetileInfo(data);
        SetBaseAttribute(data, "com_move");

        data = attributeDatas["t_popocount"];
        data.value = attBean.t_popocount;
        data.maxValue = attBean.t_popocount_max;
        SetDetileInfo(data);
        SetBaseAttribute(data, "com_popo");

        data = attributeDatas["t_popo_damage"];
        data.value = attBean.t_popo_damage_area;
        data.maxValue = attBean.t_popo_damage_area_max;
        SetDetileInfo(data);
        SetBaseAttribute(data, "com_power");


        // Stats from here on set only value; their maxValue stays at the 0 it was created with.
        data = attributeDatas["t_mp_recovery"];
        data.value = attBean.t_mp_recovery;
        SetDetileInfo(data);

        data = attributeDatas["t_critical_rate"];
        data.value = attBean.t_critical_rate;
        SetDetileInfo(data);

        data = attributeDatas["t_critical_addtion"];
        data.value = attBean.t_critical_addtion;
        SetDetileInfo(data);

        data = attributeDatas["t_boom_attack"];
        data.value = attBean.t_boom_attack;
        SetDetileInfo(data);

        data = attributeDatas["t_touch_attack"];
        data.value = attBean.t_touch_attack;
        SetDetileInfo(data);

        data = attributeDatas["t_bomb_defence"];
        data.value = attBean.t_bomb_defence;
        SetDetileInfo(data);

        data = attributeDatas["t_touch_defence"];
        data.value = attBean.t_touch_defence;
        SetDetileInfo(data);
    }
        
    /// <summary>
    /// Rune attribute ids are appended to the caller's list itself, so the list grows on each call.
    /// Bonuses are zeroed, re-summed from scratch and then every stat is redrawn, so repeated calls
    /// do not accumulate.
    /// </summary>
    public void SetAddAttribute(List<int> attributeId)
    {
        RunePage runePage = SingletonTemplate<RuneSystem>.Singleton.GetRunePage(heroId);
        if (runePage != null)
            attributeId.AddRange(runePage.GetRunBattributeIds());

        foreach (var pair in attributeDatas)
        {
            pair.Value.addMaxValue = 0;
            pair.Value.addValue = 0;
        }

        //将所有附加属性相加
        foreach (int id in attributeId)
        {
            // Id 0 and ids with no attribute row are skipped rather than treated as errors.
            if (id == 0)
                continue;
            t_attributeBean att = BeanFactory.getattributeBean(id);
            if (att == null)
                continue;

            AddAttribute(att.t_hp, att.t_hp_max, "t_hp");
            AddAttribute(att.t_mp_base, att.t_mp_max, "t_mp");
            AddAttribute(att.t_speed_base, 
                    att.t_speed_max, "t_speed");
            AddAttribute(att.t_popocount, 
                    att.t_popocount_max, "t_popocount");
            AddAttribute(att.t_popo_damage_area, 
                    att.t_popo_damage_area_max, "t_popo_damage");
            AddAttribute(att.t_mp_recovery, 0, "t_mp_recovery");
            AddAttribute(att.t_critical_rate, 0, "t_critical_rate");
            AddAttribute(att.t_critical_addtion, 0, "t_critical_addtion");
            AddAttribute(att.t_boom_attack, 0, "t_boom_attack");
            AddAttribute(att.t_touch_attack, 0, "t_touch_attack");
            AddAttribute(att.t_bomb_defence, 0, "t_bomb_defence");
            AddAttribute(att.t_touch_defence, 0, "t_touch_defence");
        }

        // Exp has no bonus source, so its addValue stays 0 but it is still redrawn.
        foreach (var pair in attributeDatas)
        {
            var value = pair.Value.addValue;
            var max = pair.Value.addMaxValue;
            AttributeData data = pair.Value;
            SetDetileInfo(data);
            switch (pair.Key)
            {
                case "t_hp"         : SetBaseAttribute(data, "com_life"); break;
                case "t_speed"      : SetBaseAttribute(data, "com_move"); break;
                case "t_popocount"  : SetBaseAttribute(data, "com_popo"); break;
                case "t_popo_damage": SetBaseAttribute(data, "com_power"); break;
            }
        }
    }

    /// <summary>
    /// Skips pairs that are both zero; negative values subtract. Example: rows giving hp 200 and
    /// -50 leave addValue at 150.
    /// </summary>
    private void AddAttribute(int value, int maxValue, string key)
    {
        if (value == 0 && maxValue == 0)
            return;
        AttributeData data = attributeDatas[key];
        data.addValue += value;
        data.addMaxValue += maxValue;
    }

    /// <summary>
    /// The slider gets totals of base plus bonus, scaled per stat with integer division. Example:
    /// life value 1250 with max 3000 becomes 12 of 30.
    /// </summary>
    private void SetBaseAttribute(AttributeData data, string stepName)
    {
        UGUIStepSilder step = getComponent<UGUIStepSilder>(stepName);
        var value = data.value + data.addValue;
        var max = data.maxValue + data.addMaxValue;
        switch (stepName)
        {
            case "com_life":
                max /= 100;
                value /= 100;
                break;
            case "com_move":
                // Move values are divided by the int parameter of global row 1108.
                var rate = BeanFactory.getGlobalBean(1108).t_int_param;
                max /= rate;
                value /= rate;
                break;
        }

        step.SetValue(max, value);
    }

    /// <summary>
    /// The value is wrapped in one color tag when its bonus is positive, another when negative, and
    /// the default tag otherwise.
    /// </summary>
    private void SetDetileInfo(AttributeData data)
    {
        UIInterface detile = getComponent<UIInterface>("ins_detile");
        string name = data.textName;
        string color = "<color=#FFFFFFFF>";
        if (data.addValue > 0)
        {
            color = "<color=#48E692FF>";
        }
        else if (data.addValue < 0)
        {
            color = "<color=#FF645EFF>";
        }
        int showValue = data.value + data.addValue;
        string value = color + showValue + "</color>";
        var showMaxValue = data.maxValue + data.addMaxValue;
        // In format 0 the maximum gets its own color from the sign of addMaxValue; any format code
        // other than 0 to 3 writes nothing.
        switch (data.type)
        {
            case 0:
                color = "<color=#FFFFFFFF>";
                if (data.addMaxValue > 0)
                {
                    color = "<color=#48E692FF>";
                }
                else if (data.addMaxValue < 0)
                {
                    color = "<color=#FF645EFF>";
                }
                string max = color + showMaxValue + "</color>";
                max = value + " / " + max;
                detile.setText(name, max);
                break;
            case 1:
                value = color + showValue + " </color>";
                detile.setText(name, value);
                break;
            case 2:
                // Example: 1550 becomes "15.5", then "15 .5", shown as "15 .5 %".
                string t = (showValue / 100f).ToString();
                t = t.Replace(".", " .");
                value = color + t + " % </color>";
                detile.setText(name, value);
                break;
            case 3:
                detile.setText(name, value);
                break;
        }
    }

    /// <summary>
    /// Without a rune page the rune panel is hidden and the scroll position is left alone.
    /// </summary>
    private void SetRuneInfo(int heroId)
    {
        RunePage runePage = SingletonTemplate<RuneSystem>.Singleton.GetRunePage(heroId);
        if (runePage == null)
        {
            runeInfo.Hide();
            return;
        }
        runeInfo.Show();
        runeInfo.SetInfo(runePage.GetRuneBattribute());

        baseWindow.startCoroutine(DelayCall());
    }

    /// <summary>
    /// Waiting for the end of the frame means the scroll is set after this frame's content changes;
    /// 1 is the top for verticalNormalizedPosition.
    /// </summary>
    private IEnumerator DelayCall()
    {
        yield return new WaitForEndOfFrame();
        com_Scrollview.verticalNormalizedPosition = 1;
    }

    /// <summary>
    /// Loads the UI scene with a nested Hashtable. The outer table names the window to open, and
    /// the inner table carries returnType 1 and the current heroId for that window.
    /// </summary>
    private void OnClickShowRunePage()
    {
        //进入符文页面
        Hashtable param = new Hashtable();

        Hashtable _param = new Hashtable();
        _param.Add("returnType", 1);
        _param.Add("heroId", heroId);
        param.Add("ui", "WindowRuneSys");
        param.Add("param", _param);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
    }
}
