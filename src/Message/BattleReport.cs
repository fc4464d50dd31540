/*
 * Protobuf-net contract for one battle record with seven required fields, tags 1 to 7. Each field
 * is written on every serialization, even when it is zero or false.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// One past battle; time is when it ended.
  /// </summary>
  [Serializable, ProtoContract(Name = @"BattleReport")]
  public class BattleReport : IExtensible
  {
    private int _type;
    /// <summary>
    /// Tag 1; the tags must match the sender's schema, or values land in the wrong properties.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _heroId;
    [ProtoMember(2, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private bool _win;
    /// <summary>
    /// A bool with DataFormat.Default goes on the wire as a varint 0 or 1.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"win", DataFormat = DataFormat.Default)]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    private int _killCount;
    /// <summary>
    /// killCount, helpCount and lockCount are int32 varints; a negative value takes ten bytes, as
    /// with proto int32.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"killCount", DataFormat = DataFormat.TwosComplement)]
    public int killCount
    {
      get { return _killCount; }
      set { _killCount = value; }
    }
    private int _helpCount;
    [ProtoMember(5, IsRequired = true, Name = @"helpCount", DataFormat = DataFormat.TwosComplement)]
    public int helpCount
    {
      get { return _helpCount; }
      set { _helpCount = value; }
    }
    private int _lockCount;
    [ProtoMember(6, IsRequired = true, Name = @"lockCount", DataFormat = DataFormat.TwosComplement)]
    public int lockCount
    {
      get { return _lockCount; }
      set { _lockCount = value; }
    }
    private long _time;
    [ProtoMember(7, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Holds fields this contract lacks, as received, so they are written back out when this object
    /// is serialized again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
