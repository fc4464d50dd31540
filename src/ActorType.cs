/// <summary>
/// Kinds of actor, implicitly numbered from Normal at 0 to NetPlayer at 8.
/// </summary>
public enum ActorType
{
    Normal,
    MainCityPlayer,
    Player,
    EnemyPlayer,
    Item,
    Partner,
    Thing,
    SceneBuff,
    NetPlayer
}
