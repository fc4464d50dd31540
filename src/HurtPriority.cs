/// <summary>
/// Priority of a hurt effect on a player.
/// </summary>
public enum HurtPriority
{
    Coma = 1,
}
