/// <summary>
/// Indices of the CellChatTagWorldAndTeam prefab's UIInterface entries, in the order the prefab lists them.
/// </summary>
public enum CellChatTagWorldAndTeam_components
{
    togCell = 0,
    txtName = 1,
}
