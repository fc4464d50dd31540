/*
 * Length prefix styles: None 0, Base128 1, Fixed32 2 and Fixed32BigEndian 3.
 */
namespace ProtoBuf
{
    public enum PrefixStyle
    {
        None,
        Base128,
        Fixed32,
        Fixed32BigEndian
    }
}
