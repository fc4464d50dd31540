/// <summary>
/// Indices of the CellChatPlayerTag prefab's UIInterface entries, in the order the prefab lists them.
/// </summary>
public enum CellChatPlayerTag_components
{
    togCell = 0,
    txtname = 1,
    imgHeadIcon = 2,
    txtgameState = 3,
    btnCloseCell = 4,
    imgXinPoint = 5,
}
