/*
 * Skill that adds nothing to the base Use, which it calls without the end callback, and whose
 * StartUseSkillState returns false.
 */
using System;
using Data.Beans;

public class SkillCommon : Skill
{
    public SkillCommon(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    public override void Use(Action<Skill> useEnd = null)
    {
        base.Use(null);
    }

    protected override bool StartUseSkillState()
    {
        return false;
    }
}
