/// <summary>
/// Chat tabs: World and Team are the fixed tab ids (the chat list keys in ChatService); a Private
/// tab is a shown tab (ChatTagData.state 1).
/// </summary>
public enum ChatTagType
{
    Private = 1,
    World = 10000,
    Team = 20000,
}
