/// <summary>
/// Equip slots numbered from 1, Dress 1 to Fashion 4; no member has 0.
/// </summary>
public enum EquipPos
{
    Dress = 1,
    POPO,
    Wing,
    Fashion
}
