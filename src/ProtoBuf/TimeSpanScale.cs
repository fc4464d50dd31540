/*
 * Time span units from Days at 0 to Ticks at 5, with MinMax set apart at 15.
 */
namespace ProtoBuf
{
    internal enum TimeSpanScale
    {
        Days,
        Hours,
        Minutes,
        Seconds,
        Milliseconds,
        Ticks,
        MinMax = 15
    }
}
