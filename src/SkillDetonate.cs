/*
 * Skill that only defers to the base Use and forwards the caller's end callback.
 */
using System;
using Data.Beans;

public class SkillDetonate : Skill
{
    public SkillDetonate(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    public override void Use(Action<Skill> useEnd = null)
    {
        base.Use(useEnd);
    }
}
