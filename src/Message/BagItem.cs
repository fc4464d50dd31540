/*
 * Protobuf-net contract for a bag entry with four fields: tags 1 to 3 are required and tag 4 is
 * optional. The tags, not the property names, identify the fields on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// One bag grid.
  /// </summary>
  [Serializable, ProtoContract(Name = @"BagItem")]
  public class BagItem : IExtensible
  {
    private long _id;
    /// <summary>
    /// Required, so always written, even when 0; TwosComplement is a plain varint, so a negative id
    /// takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _modelId;
    [ProtoMember(2, IsRequired = true, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
    public int modelId
    {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private int _count;
    [ProtoMember(3, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private bool _invalid = default(bool);
    /// <summary>
    /// Optional with DefaultValue false: false is left off the wire, and an absent field reads back
    /// as false.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"invalid", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
    public bool invalid
    {
      get { return _invalid; }
      set { _invalid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
