/// <summary>
/// Chat component hosts: MainScene 1 and TeamFight 2.
/// </summary>
public enum UIChatCompentType
{
    MainScene = 1,
    TeamFight
}
