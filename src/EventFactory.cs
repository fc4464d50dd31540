/// <summary>
/// Specialises ObjectFactory for BaseEvent and adds no members of its own.
/// </summary>
public class EventFactory : ObjectFactory<BaseEvent>
{
}
