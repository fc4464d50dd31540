/*
 * Sends two separate repeated fields, BoxInfo entries under tag 1 and TimeBoxInfo entries under
 * tag 2, each as embedded messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The box stock and the timed slots, sent at login.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResBoxList")]
  public class ResBoxList : IExtensible
  {
    private readonly List<BoxInfo> _boxes = new List<BoxInfo>();
    [ProtoMember(1, Name = @"boxes", DataFormat = DataFormat.Default)]
    public List<BoxInfo> boxes
    {
      get { return _boxes; }
    }
    /// <summary>
    /// Both lists are readonly and start empty; either can be sent with no entries, which leaves
    /// its tag out of the encoding entirely.
    /// </summary>
    private readonly List<TimeBoxInfo> _timeBoxes = new List<TimeBoxInfo>();
    [ProtoMember(2, Name = @"timeBoxes", DataFormat = DataFormat.Default)]
    public List<TimeBoxInfo> timeBoxes
    {
      get { return _timeBoxes; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 116105)]
      eMsgID = 116105
    }
  }
}
