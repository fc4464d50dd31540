/// <summary>
/// Battle animations, as offsets from the skin's battle animation id (t_skinBean.t_animId);
/// None plays nothing.
/// </summary>
public enum ActorAction
{
    None = -1,
    Idle,
    Run,
    Dead,
    Win,
    Lose,
    Hurt,
    FloatingDuring
}
