/*
 * Skill whose Use does nothing and does not call the base.
 */
using System;
using Data.Beans;

public class SkillThrow : Skill
{
    public SkillThrow(Actor user, t_skillBean bean) : base(user, bean)
    {
    }

    public override void Use(Action<Skill> useEnd = null)
    {
    }
}
