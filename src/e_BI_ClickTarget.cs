/// <summary>
/// Analytics ids (rows of the t_talkingdata table) for clicks in the time box window.
/// </summary>
public enum e_BI_ClickTarget
{
    Client_GetBox = 30401,
    Client_PopoLevelUp = 30402,
}
