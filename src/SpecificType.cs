/// <summary>
/// Obstacle destroy types (ObstacleBase.GetMoveType): SpecificIndomindrunk can't be destroyed.
/// </summary>
public static class SpecificType
{
    public const int SpecificIndomindrunk = 0;
}
