/*
 * A handler for lock contention events, given the sender and a LockContentedEventArgs.
 */
namespace ProtoBuf.Meta
{
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
