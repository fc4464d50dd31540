/// <summary>
/// Message ids that WaitData tracks: a request that waits for its reply, and the reply that ends
/// the wait.
/// </summary>
public enum ServiceEnum
{
    SignInService = 112201,
    CatchFairyService = 112101,
}
