/// <summary>
/// Ids of t_global rows and shortcuts to shared singletons.
/// </summary>
public static class Global
{
    /// <summary>t_global row whose t_int_param is the top growth-task level.</summary>
    public const int C_GROWUP_LEVER_MAX = 1060;

    public static Res Res
    {
        get { return SingletonTemplate<global::Res>.Singleton; }
    }
}
