/*
 * Sends a role id and an integer state as a protobuf-net message. Both fields are required.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A player's state: 1 online, 2 in a team, 3 in a game, 4 offline.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUpdatePlayerState")]
  public class ResUpdatePlayerState : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _state;
    /// <summary>
    /// state is a plain int. Values outside the documented set are passed through as they are, and
    /// no enum restricts them here.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 106105)]
      eMsgID = 106105
    }
  }
}
