/// <summary>
/// Paired onSpawn and onRecycle hooks, which take no arguments and return nothing.
/// </summary>
public interface IRecyclable
{
    void onSpawn();
    void onRecycle();
}
