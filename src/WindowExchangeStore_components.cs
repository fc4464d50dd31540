/// <summary>
/// Indices of the WindowExchangeStore prefab's UIInterface entries, in the order the prefab lists them.
/// </summary>
public enum WindowExchangeStore_components
{
    txtHeroDebris = 0,
    txtSkinDebris = 1,
    btnClose = 2,
    objTabGroup = 3,
    objHeroImage = 4,
    objGridContainer = 5,
    objCellItem = 6,
}
