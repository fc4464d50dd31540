/*
 * Carries the result of a battle: a type, a win flag, the player's own camp, the other camps and
 * an optional challenge id. Each camp is a nested CampInfo holding a score and its BattleRoleInfo
 * members, so one decode yields the full result with the own camp kept apart from the rest.
 * Unknown fields are kept at both levels in their extension objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Message
{
  /// <summary>
  /// End-of-battle result for each camp and role.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ResMapBattleInfo")]
  public class ResMapBattleInfo : IExtensible
  {
    /// <summary>
    /// One camp's score and members.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CampInfo")]
    public class CampInfo : IExtensible
    {
      /// <summary>
      /// Required, so a score of 0 is still written.
      /// </summary>
      private int _score;
      [ProtoMember(1, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
      public int score
      {
        get { return _score; }
        set { _score = value; }
      }
      private readonly List<BattleRoleInfo> _members = new List<BattleRoleInfo>();
      [ProtoMember(2, Name = @"members", DataFormat = DataFormat.Default)]
      public List<BattleRoleInfo> members
      {
        get { return _members; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Required, so false is written rather than omitted.
    /// </summary>
    private bool _isWin;
    [ProtoMember(2, IsRequired = true, Name = @"isWin", DataFormat = DataFormat.Default)]
    public bool isWin
    {
      get { return _isWin; }
      set { _isWin = value; }
    }
    /// <summary>
    /// A required single nested message. It has no initializer, so it is null on a new instance
    /// until assigned or decoded.
    /// </summary>
    private CampInfo _selfCamp;
    [ProtoMember(3, IsRequired = true, Name = @"selfCamp", DataFormat = DataFormat.Default)]
    public CampInfo selfCamp
    {
      get { return _selfCamp; }
      set { _selfCamp = value; }
    }
    /// <summary>
    /// Repeated and filled in place, so it is empty, never null, when the sender lists no other
    /// camps.
    /// </summary>
    private readonly List<CampInfo> _otherCamps = new List<CampInfo>();
    [ProtoMember(4, Name = @"otherCamps", DataFormat = DataFormat.Default)]
    public List<CampInfo> otherCamps
    {
      get { return _otherCamps; }
    }
    /// <summary>
    /// Optional with a default of 0. A value of 0 is left off the wire and a missing field 5 reads
    /// back as 0, so 0 also stands for no challenge id having been sent.
    /// </summary>
    private int _challengeId = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"challengeId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
    public int challengeId
    {
      get { return _challengeId; }
      set { _challengeId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name = @"MsgID")]
    public enum MsgID
    {
      [ProtoEnum(Name = @"eMsgID", Value = 102125)]
      eMsgID = 102125
    }
  }
}
