/// <summary>
/// Sampling move modes: Clamp 0 and Linear 1.
/// </summary>
public enum SampleMoveType
{
    Clamp,
    Linear
}
