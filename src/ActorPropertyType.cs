/// <summary>
/// The values an actor keeps in its property manager; listeners are registered per type.
/// </summary>
public enum ActorPropertyType
{
    HP,
    MaxHP,
    MP,
    MaxMP,
    PopNum,
    Speed
}
