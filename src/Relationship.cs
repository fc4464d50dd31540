/// <summary>
/// Relations between sides: Friendly 0, Enemy 1 and Neutral 2.
/// </summary>
public enum Relationship
{
    Friendly,
    Enemy,
    Neutral
}
