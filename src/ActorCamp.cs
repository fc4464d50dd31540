/// <summary>
/// Players' sides, targets anyone may damage, and the neutral rest (obstacles, drops, effects).
/// </summary>
public enum ActorCamp
{
    CampPlayer,
    CampEnemy,
    CampDamageable,
    CampOther
}
