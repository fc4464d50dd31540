/*
 * Delivers one new task as a required TaskInfo embedded message under tag 1, with MsgID giving the
 * message's number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// A new task.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResAddTaskInfo")]
  public class ResAddTaskInfo : IExtensible
  {
    /// <summary>
    /// The TaskInfo reference is stored as set, without copying, so later changes to that object
    /// show up when serialized.
    /// </summary>
    private TaskInfo _task;
    [ProtoMember(1, IsRequired = true, Name = @"task", DataFormat = DataFormat.Default)]
    public TaskInfo task
    {
      get { return _task; }
      set { _task = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 111103)]
      eMsgID = 111103
    }
  }
}
