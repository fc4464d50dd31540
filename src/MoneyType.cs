/// <summary>
/// Currency kinds in order: gold 0, diamond 1, rmb 2 and rune 3.
/// </summary>
public enum MoneyType
{
    gold,
    diamond,
    rmb,
    rune
}
