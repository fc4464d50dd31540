/// <summary>
/// Marks a public entry as either Skill, as 0, or Item, as 1.
/// </summary>
public enum PublicSkillItemExplain
{
    Skill = 0,
    Item
}
