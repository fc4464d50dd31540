/// <summary>
/// Indices of the CellExchangItem prefab's UIInterface entries, in the order the prefab lists them.
/// </summary>
public enum CellExchangItem_components
{
    txtName = 0,
    imgItemFarm = 1,
    imgItemIcon = 2,
    objMoneyGroup = 3,
    imgTip = 4,
    txtTip = 5,
    btnCell = 6,
    btnBuy = 7,
    objDisMoneyGroup = 8,
}
