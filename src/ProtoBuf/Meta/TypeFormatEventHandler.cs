/*
 * A handler for type format events, given the sender and a TypeFormatEventArgs.
 */
namespace ProtoBuf.Meta
{
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
