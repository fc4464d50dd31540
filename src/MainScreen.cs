/// <summary>
/// Main screen ids, with a single member, Login, set to 1.
/// </summary>
public enum MainScreen
{
    Login = 1
}
