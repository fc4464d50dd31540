/// <summary>
/// A friend's state value (FriendService.getPlayerState): HIDDEN shows as offline.
/// </summary>
public static class PlayerState
{
    public const int HIDDEN = 4;
}
