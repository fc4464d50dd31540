using Data.Beans;
using Message;

/// <summary>
/// One rune slot: its unlock state, its config bean and the rune fitted into it.
/// </summary>
public class RuneUnit
{
    public bool isUnlock { get; private set; }
    public t_RuneUnlockBean bean { get; private set; }  
    public t_runeBean runeBean { get; private set; }
    public t_attributeBean attributeBean { get; private set; }
    public bool HasRune { get { return runeBean != null; } }

    /// <summary>
    /// Set by RunePage: showGoldUnlock marks the first locked slot of a type, showLevelUnlock the
    /// next slot locked by level.
    /// </summary>
    public bool showGoldUnlock, showLevelUnlock; 

    public RuneUnit(t_RuneUnlockBean bean)
    {
        isUnlock = false;
        this.bean = bean;
    }

    /// <summary> 角色穿戴的符文页信息解锁符文槽 </summary>
    public RuneUnit(HeroInfo.SuneObj rune)
    {
        // bean is always null in this constructor, so it is always looked up by holeId.
        if (bean == null)
        {
            bean = BeanFactory.getRuneUnlock(rune.holeId);
        }   
        isUnlock = true;
        AddRune(rune.suneId);
    }
    /// <summary> 卸载符文 </summary>
    public void UnloadRune()
    {
        // 卸载后 被穿戴的符文Map中减一次
        if(runeBean != null)
        SingletonTemplate<RuneSystem>.Singleton.RemoveDressUpRune(runeBean.t_id);

        runeBean = null;
        attributeBean = null;
    }    
    /// <summary> 装备此符文 </summary>
    public void AddRune(int runeId)
    {
        // 0 means an empty slot. Fitting a rune over another first takes the old rune off.
        if (runeId == 0)return;
        UnloadRune();
        runeBean = BeanFactory.getRuneBean(runeId);
        if (runeBean == null) return; 
        // 穿戴符文后 被穿戴的符文Map中加一次
        SingletonTemplate<RuneSystem>.Singleton.AddDressUpRune(runeId);
        // The attribute is set only when the rune is found, so a failed lookup leaves runeBean
        // null and nothing counted.
        attributeBean = BeanFactory.getattributeBean(runeBean.t_porperty);
    }

    /// <summary> 解锁符文槽 </summary>
    public void Unlock()
    {
        isUnlock = true;
    }
}
