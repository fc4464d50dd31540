/// <summary>
/// A chat partner's state as FriendService.getPlayerState names it.
/// </summary>
public enum ChatOnLineState
{
    offLine = 4,
}
