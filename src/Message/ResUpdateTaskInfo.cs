/*
 * Reports one task's progress as a protobuf-net message. Its field numbers, types and names match
 * TaskInfo, so both encode the same bytes for the same values. All four fields are required, so 0
 * and false are still written.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A task's progress.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResUpdateTaskInfo")]
  public class ResUpdateTaskInfo : IExtensible
  {
    private int _taskId;
    [ProtoMember(1, IsRequired = true, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
    public int taskId
    {
      get { return _taskId; }
      set { _taskId = value; }
    }
    private int _percent;
    /// <summary>
    /// percent and totalPercent arrive as two separate integers, for example 3 and 5. No ratio or
    /// bound between them is computed or enforced here.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"percent", DataFormat = DataFormat.TwosComplement)]
    public int percent
    {
      get { return _percent; }
      set { _percent = value; }
    }
    private int _totalPercent;
    [ProtoMember(3, IsRequired = true, Name = @"totalPercent", DataFormat = DataFormat.TwosComplement)]
    public int totalPercent
    {
      get { return _totalPercent; }
      set { _totalPercent = value; }
    }
    private bool _rec;
    /// <summary>
    /// rec is a bool written as varint 0 or 1 under field 4.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"rec", DataFormat = DataFormat.Default)]
    public bool rec
    {
      get { return _rec; }
      set { _rec = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 111102)]
      eMsgID = 111102
    }
  }
}
