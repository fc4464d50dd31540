/// <summary>
/// Server kinds: GameServer 0 and FightServer 1.
/// </summary>
public enum ServerType
{
    GameServer,
    FightServer
}
