/// <summary>
/// Short access to the shared singletons.
/// </summary>
public static class Facade
{
    /// <summary>
    /// Same dispatcher GameLoginState reaches through SingletonTemplate&lt;GED&gt;, so listeners
    /// added here hear its events.
    /// </summary>
    public static EventDispatcher GED
    {
        get { return SingletonTemplate<global::GED>.Singleton.ED; }
    }

    /// <summary>
    /// global:: picks the type, since inside Facade the bare name means this property.
    /// </summary>
    public static PlayerInfo PlayerInfo
    {
        get { return SingletonTemplate<global::PlayerInfo>.Singleton; }
    }

    public static WindowManager WindowManager
    {
        get { return SingletonTemplate<global::WindowManager>.Singleton; }
    }
}
