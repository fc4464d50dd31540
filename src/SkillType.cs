/// <summary>
/// Skill kinds, implicitly numbered from Common at 0 to DetonateSelf at 10.
/// </summary>
public enum SkillType
{
    Common,
    Flash,
    Offset,
    BlowUp,
    Summon,
    Detonate,
    Slience,
    Push,
    Throw,
    Gulp,
    DetonateSelf
}
