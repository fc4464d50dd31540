/// <summary>
/// Indices of the WindowVipCard prefab's UIInterface entries, in the order the prefab lists them.
/// </summary>
public enum WindowVipCard_components
{
    sevenDayInterface = 0,
    fifteenDayInterface = 1,
    thirdDayInterface = 2,
    btnClose = 3,
}
