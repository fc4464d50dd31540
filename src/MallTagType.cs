/// <summary>
/// Mall tag kinds: ModelShow 0 and Goods 1.
/// </summary>
public enum MallTagType
{
    ModelShow,
    Goods
}
