/*
 * Static factory that turns config rows into runtime objects and UI payloads. CreateSkill and
 * CreateBuff read the row for an id and choose the concrete class from its type code. The
 * creat*Hash methods pack parameters into Hashtables under fixed string keys for tip, popup,
 * rolling text and item-explain windows. Receivers must read the same keys, whose letter case
 * differs between methods.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 类模板工厂，用来生成一些模块的对象
/// </summary>
public class TemplateFactory {
    public static Skill CreateSkill(int skillId, Actor actor) {
        Skill skill = null;
        var bean = BeanFactory.getSkillBean(skillId);
        #region 类型判断
        // The row's t_skill_type chooses the subclass, and the row is passed on so the skill reads
        // its own settings.
        switch ((SkillType)bean.t_skill_type) {
            case SkillType.Common:
            skill = new SkillCommon(actor, bean);
            break;
            case SkillType.Flash:
            skill = new SkillFlash(actor, bean);
            break;
            case SkillType.Offset:
            skill = new SkillDash(actor, bean);
            break;
            case SkillType.BlowUp:
            skill = new SkillBlowUp(actor, bean);
            break;
            case SkillType.Summon:
            skill = new SkillSummon(actor, bean);
            break;
            case SkillType.Detonate:
            skill = new SkillDetonate(actor, bean);
            break;
            case SkillType.Slience:
            skill = new SkillSilence(actor, bean);
            break;
            case SkillType.Push:
            skill = new SkillPush(actor, bean);
            break;
            case SkillType.Throw:
            skill = new SkillThrow(actor, bean);
            break;
            case SkillType.Gulp:
            skill = new SkillGulp(actor, bean);
            break;
            // Detonate and DetonateSelf both build SkillDetonate, so any difference between them
            // has to come from the row.
            case SkillType.DetonateSelf:
            skill = new SkillDetonate(actor, bean);
            break;
            // An unknown type is logged and null is returned.
            default:
            Logger.err("没有这类型的技能");
            break;
        }
        #endregion
        return skill;
    }

    public static Buff CreateBuff(int buffId, Actor actor) {
        Buff buff = null;
        var bean = BeanFactory.getBuffBean(buffId);
        // A missing row returns null without logging.
        if (bean == null) {
            return buff;
        }

        #region 类型判断
        switch ((BuffType)bean.t_buff_type_code) {
            // Normal also yields null, so BuffManager.AddBuff stores nothing for it.
            case BuffType.Normal:
            break;
            case BuffType.Action:
            //显示一个玩家的动画播放。
            buff = new BuffPlayAction(actor, bean);
            break;
            case BuffType.BuffEffect:
            //显示一个特效
            buff = new BuffPlayEffect(actor, bean);
            break;
            case BuffType.Chaos:
            //严重的显示，混乱。
            buff = new BuffChaosInput(actor, bean);
            break;
            case BuffType.HideMe:
            //隐身 
            buff = new BuffHideMe(actor, bean);
            break;
            case BuffType.CreatObj:
            buff = new BuffCreatObj(actor, bean);
            break;
            case BuffType.ThroughPopo:
            //无敌，能穿透炸弹
            buff = new BUffThroughPopo(actor, bean);
            break;
            case BuffType.ThroughAll:
            //无战力。不会被攻击
            buff = new BuffThroughAll(actor, bean);
            break;
            case BuffType.GoldBody:
            //不可被控制
            buff = new BuffGoldBody(actor, bean);
            break;
            // Unknown type codes are logged and give null.
            default:
            Logger.err("没有这类型的buff,创建失败");
            break;
        }
        #endregion

        return buff;
    }

    /// <summary>
    /// Resolves the text from the language table by id; the other overload takes finished text.
    /// Both use the lowercase keys content and time, with time defaulting to 2.
    /// </summary>
    public static Hashtable creatTipHashByType(int languageId, float time = 2f) {
        Hashtable packet = new Hashtable();
        string content = BeanFactory.getLanguageContent(languageId);
        packet.Add("content", content);
        packet.Add("time", time);

        return packet;
    }

    public static Hashtable creatTipHashByType(string content, float time = 2f) {
        Hashtable packet = new Hashtable();
        packet.Add("content", content);
        packet.Add("time", time);

        return packet;
    }

    /// <summary>
    /// YES and NO carry the button callbacks. Here Content and Title are capitalised, unlike the
    /// tip payload's content.
    /// </summary>
    public static Hashtable creatPopWindowHash(string title, string content, string leftBtnTxt, string rightBtnTxt, UnityAction yesCallback, UnityAction noCallback) {
        Hashtable hash = new Hashtable();
        hash.Add("YES", yesCallback);
        hash.Add("NO", noCallback);
        hash.Add("Title", title);
        hash.Add("Content", content);
        hash.Add("leftBtnTxt", leftBtnTxt);
        hash.Add("rightBtnTxt", rightBtnTxt);
        return hash;
    }

    public static Hashtable creatRollWindowHash(string content) {
        Hashtable hash = new Hashtable();
        hash.Add("Content", content);
        return hash;
    }

    /// <summary>
    /// The keys are Type, id and obj.
    /// </summary>
    public static Hashtable creatItemExplainHash(PublicSkillItemExplain type, int id, GameObject target) {
        Hashtable hash = new Hashtable();
        hash.Add("Type", type);
        hash.Add("id", id);
        hash.Add("obj", target);
        return hash;
    }

}
