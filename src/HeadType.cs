/// <summary>
/// Two head sources, Local as 0 and Self as 1.
/// </summary>
public enum HeadType
{
    Local,
    Self
}
