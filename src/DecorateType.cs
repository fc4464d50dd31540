/// <summary>
/// Decoration kinds where Hero is -1, so Skin is 0 and Bomb is 3.
/// </summary>
public enum DecorateType
{
    Hero = -1,
    Skin,
    Wing,
    Decorate,
    Bomb
}
