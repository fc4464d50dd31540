/*
 * Field inference modes: None 0, AllPublic 1 and AllFields 2.
 */
namespace ProtoBuf
{
    public enum ImplicitFields
    {
        None,
        AllPublic,
        AllFields
    }
}
