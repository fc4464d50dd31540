/// <summary>
/// Whether a mall cell buys, as 0, or sends, as 1.
/// </summary>
public enum MallCellIsBuyOrSend
{
    Buy,
    Send
}
