/*
 * Reports the player's region as a string and a longitude and latitude as doubles, all three
 * required fields; MsgID gives the message number.
 */
using System;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// The player's region and location.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ReqUpdateMapPosition")]
  public class ReqUpdateMapPosition : IExtensible
  {
    /// <summary>
    /// The region string is written as length-prefixed UTF-8 under tag 1.
    /// </summary>
    private string _region;
    [ProtoMember(1, IsRequired = true, Name = @"region", DataFormat = DataFormat.Default)]
    public string region
    {
      get { return _region; }
      set { _region = value; }
    }
    /// <summary>
    /// Doubles use the default fixed 64-bit wire format, so each coordinate always takes eight
    /// bytes plus its tag, keeping full precision.
    /// </summary>
    private double _longitude;
    [ProtoMember(2, IsRequired = true, Name = @"longitude", DataFormat = DataFormat.Default)]
    public double longitude
    {
      get { return _longitude; }
      set { _longitude = value; }
    }
    private double _latitude;
    [ProtoMember(3, IsRequired = true, Name = @"latitude", DataFormat = DataFormat.Default)]
    public double latitude
    {
      get { return _latitude; }
      set { _latitude = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 117212)]
      eMsgID = 117212
    }
  }
}
