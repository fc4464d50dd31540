/// <summary>
/// Instance data handed to an actor's initialize.
/// </summary>
public class ActorParam
{
    public int skinId;
}
