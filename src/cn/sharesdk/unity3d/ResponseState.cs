/*
 * Response states, from Begin at 0 to BeginUPLoad at 4.
 */
namespace cn.sharesdk.unity3d
{
    public enum ResponseState
    {
        Begin,
        Success,
        Fail,
        Cancel,
        BeginUPLoad
    }
}
