/// <summary>
/// Equipment kinds numbered from 1, Dress 1 to Effect 5; no member has 0.
/// </summary>
public enum EquipmentType
{
    Dress = 1,
    Wing,
    Arena,
    Pop,
    Effect
}
