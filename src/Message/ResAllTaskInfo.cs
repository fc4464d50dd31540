/*
 * Sends the full task list as a repeated TaskInfo field, one embedded message per task under tag
 * 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// Every task, sent at login.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResAllTaskInfo")]
  public class ResAllTaskInfo : IExtensible
  {
    /// <summary>
    /// The list is readonly and created with the object, so it is never null; with no tasks nothing
    /// is written and decoding leaves it empty.
    /// </summary>
    private readonly List<TaskInfo> _tasks = new List<TaskInfo>();
    [ProtoMember(1, Name = @"tasks", DataFormat = DataFormat.Default)]
    public List<TaskInfo> tasks
    {
      get { return _tasks; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 111101)]
      eMsgID = 111101
    }
  }
}
