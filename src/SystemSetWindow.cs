/// <summary>
/// Settings window contexts numbered from 1: MainScene 1, Robot 2 and Fight 3.
/// </summary>
public enum SystemSetWindow
{
    MainScene = 1,
    Robot,
    Fight
}
