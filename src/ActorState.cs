/// <summary>
/// The states an actor can be in, implicitly numbered from Idle at 0 to Revive at 10.
/// </summary>
public enum ActorState
{
    Idle,
    Move,
    Entry,
    Skill,
    Dead,
    Win,
    Lose,
    Floating,
    Hurt,
    BeControl,
    Revive
}
