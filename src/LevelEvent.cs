/// <summary>
/// The player's level changed.
/// </summary>
public enum LevelEvent
{
    C_Level_Up = (int)EventId.updatePlayerLevel,
}
