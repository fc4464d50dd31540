/// <summary>
/// Hands out ids counting up from 1, separately for each kind; safe from any thread.
/// </summary>
public class IdAssginer
{
    public enum IdType
    {
        ActorId,
        AsyncHttpId,
        Audio,
        WWW,
    }

    private static long[] mIds = new long[4];

    public static long getId(IdType type)
    {
        return System.Threading.Interlocked.Increment(ref mIds[(int)type]);
    }
}
