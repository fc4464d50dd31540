/*
 * Carries one mail as a protobuf-net contract: ids and type, the sender's identity with head
 * picture data, title and body text, a receive time, three status flags, and a repeated list of
 * MailItem attachments. Every field except headUrl is required; headUrl is optional and defaults
 * to an empty string. The attachments use the MailItem contract, so changing that type's field
 * numbers changes how this list is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// One mail; mailType 0 is a system mail, 1 a friend mail.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MailInfo")]
  public class MailInfo : IExtensible
  {
    private long _mailId;
    [ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
    public long mailId
    {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private int _mailType;
    [ProtoMember(2, IsRequired = true, Name = @"mailType", DataFormat = DataFormat.TwosComplement)]
    public int mailType
    {
      get { return _mailType; }
      set { _mailType = value; }
    }
    private long _senderId;
    [ProtoMember(3, IsRequired = true, Name = @"senderId", DataFormat = DataFormat.TwosComplement)]
    public long senderId
    {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private string _senderName;
    [ProtoMember(4, IsRequired = true, Name = @"senderName", DataFormat = DataFormat.Default)]
    public string senderName
    {
      get { return _senderName; }
      set { _senderName = value; }
    }
    private int _headId;
    [ProtoMember(5, IsRequired = true, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    public int headId
    {
      get { return _headId; }
      set { _headId = value; }
    }
    private int _headType;
    [ProtoMember(6, IsRequired = true, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    public int headType
    {
      get { return _headType; }
      set { _headType = value; }
    }
    /// <summary>
    /// Starts as an empty string and is skipped on the wire while empty, so a mail sent with no URL
    /// reads back as empty rather than null.
    /// </summary>
    private string _headUrl = "";
    [ProtoMember(7, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default), DefaultValue("")]
    public string headUrl
    {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    private string _mailTitle;
    [ProtoMember(8, IsRequired = true, Name = @"mailTitle", DataFormat = DataFormat.Default)]
    public string mailTitle
    {
      get { return _mailTitle; }
      set { _mailTitle = value; }
    }
    private string _mailContent;
    [ProtoMember(9, IsRequired = true, Name = @"mailContent", DataFormat = DataFormat.Default)]
    public string mailContent
    {
      get { return _mailContent; }
      set { _mailContent = value; }
    }
    private long _receiveTime;
    [ProtoMember(10, IsRequired = true, Name = @"receiveTime", DataFormat = DataFormat.TwosComplement)]
    public long receiveTime
    {
      get { return _receiveTime; }
      set { _receiveTime = value; }
    }
    private bool _isRead;
    [ProtoMember(11, IsRequired = true, Name = @"isRead", DataFormat = DataFormat.Default)]
    public bool isRead
    {
      get { return _isRead; }
      set { _isRead = value; }
    }
    /// <summary>
    /// hasAttachment and isAttachReceived are separate flags and are not derived from itemList, so
    /// a message can mark attachments while carrying an empty list.
    /// </summary>
    private bool _hasAttachment;
    [ProtoMember(12, IsRequired = true, Name = @"hasAttachment", DataFormat = DataFormat.Default)]
    public bool hasAttachment
    {
      get { return _hasAttachment; }
      set { _hasAttachment = value; }
    }
    private bool _isAttachReceived;
    [ProtoMember(13, IsRequired = true, Name = @"isAttachReceived", DataFormat = DataFormat.Default)]
    public bool isAttachReceived
    {
      get { return _isAttachReceived; }
      set { _isAttachReceived = value; }
    }
    /// <summary>
    /// The list is readonly with no setter, so deserialization appends MailItem entries in wire
    /// order, and merging into an existing MailInfo adds to the current list.
    /// </summary>
    private readonly List<MailItem> _itemList = new List<MailItem>();
    [ProtoMember(14, Name = @"itemList", DataFormat = DataFormat.Default)]
    public List<MailItem> itemList
    {
      get { return _itemList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
