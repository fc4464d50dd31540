/*
 * Holds one role's maximum and current mana as a protobuf-net message, with the same layout as
 * ResSynHP. Every field is required, so a curMp of 0 is written rather than omitted. The class
 * only carries values and does no range checks.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A role's mana.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResSynMP")]
  public class ResSynMP : IExtensible
  {
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _maxMp;
    [ProtoMember(2, IsRequired = true, Name = @"maxMp", DataFormat = DataFormat.TwosComplement)]
    public int maxMp
    {
      get { return _maxMp; }
      set { _maxMp = value; }
    }
    private int _curMp;
    /// <summary>
    /// curMp is field 3. For example, 40 of 100 is sent as maxMp 100 and curMp 40, with any ratio
    /// left to the reader.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"curMp", DataFormat = DataFormat.TwosComplement)]
    public int curMp
    {
      get { return _curMp; }
      set { _curMp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102110)]
      eMsgID = 102110
    }
  }
}
