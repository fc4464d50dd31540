/// <summary>
/// A new-user sign-in day: not reached yet, ready to claim, claimed.
/// </summary>
public enum ENewuserSigninState
{
    unGet = 0,
    canGet = 1,
    Get = 2,
}
