/*
 * Defines the message body that is encoded and decoded with protobuf-net. It is a single class in
 * which every member is an optional sub-message stored under its own field number, ranging from 1
 * up to 12001. A sender sets one or more members and serializes the object. A receiver
 * deserializes it and checks which members came back non-null. Members left null are not written,
 * so a body with nothing set encodes to zero bytes. Field numbers the class does not declare are
 * kept in a lazily created extension store and written back on re-serialization.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using pb = global::ProtoBuf;



namespace tortador {
/// <summary>
/// ProtoContract makes protobuf-net build the serializer from the ProtoMember attributes below, and
/// its Name string only shows up in schema output. Implementing IExtensible routes field numbers
/// that no member claims into extensionObject, so they are not discarded. The Serializable
/// attribute concerns .NET runtime serialization, which is separate from the protobuf encoding.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSPackageBody")]
public class CSPackageBody : pb::IExtensible
{
  /// <summary>
  /// protobuf-net calls this parameterless constructor when it creates a body during
  /// deserialization. The field initializers therefore run first, and only the fields actually
  /// present in the input are filled in afterwards.
  /// </summary>
  public CSPackageBody() {}

  /// <summary>
  /// Tags 1 to 15 get a one-byte key. Here (1 &lt;&lt; 3) | 2 = 10, written as 0x0A, followed by
  /// the varint length of the encoded sub-message and then its bytes. The 2 is the wire type for a
  /// length-prefixed payload.
  /// </summary>
  private CSLogicNewUserReq _newUserReq = default(CSLogicNewUserReq);
  /// <summary>
  /// IsRequired = false together with DefaultValue(null) is the pattern every member here repeats.
  /// protobuf-net writes the member only when it is not at that default, so a null leaves nothing
  /// on the wire and a reader gets null back.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newUserReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSLogicNewUserReq newUserReq
  {
    // Returns the stored reference unchanged and never creates an instance, so code reading a
    // received body must test for null before using the sub-message.
    get { return _newUserReq; }
    // Assigning null removes this member from the next serialization. Assigning any instance
    // causes it to be written, even when that instance has no fields of its own set.
    set { _newUserReq = value; }
  }

  /// <summary>
  /// The null initializer shows this is a reference type. Tag 64 needs a two-byte key: (64 &lt;&lt;
  /// 3) | 2 = 514, which encodes as 0x82 0x04.
  /// </summary>
  private CSDataEyeInfoReq _dataeyeinfoReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"dataeyeinfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSDataEyeInfoReq dataeyeinfoReq
  {
    get { return _dataeyeinfoReq; }
    set { _dataeyeinfoReq = value; }
  }
 
 
  /// <summary>
  /// This member is declared after tag 64 but numbered 50. protobuf-net orders members by field
  /// number when writing, so where a block sits in this file does not change the bytes produced.
  /// Key is (50 &lt;&lt; 3) | 2 = 402.
  /// </summary>
  private CSConnectServerReq _ConnectServerReq = default(CSConnectServerReq);
  [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"ConnectServerReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSConnectServerReq ConnectServerReq
  {
    get { return _ConnectServerReq; }
    set { _ConnectServerReq = value; }
  }

  /// <summary>
  /// Tags 50 and 51 give keys 402 and 410. Consecutive field numbers differ by 8 in the key because
  /// the low three bits hold the wire type.
  /// </summary>
  private CSRouterGetReq _RouterGetReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"RouterGetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSRouterGetReq RouterGetReq
  {
    get { return _RouterGetReq; }
    set { _RouterGetReq = value; }
  }

  /// <summary>
  /// Key (110 &lt;&lt; 3) | 2 = 882, encoded as 0xF2 0x06. A receiver that sees this non-null knows
  /// the input contained tag 110. Otherwise it keeps the value the field initializer gave it.
  /// </summary>
  private CSClientLogReq _ClientLogReq = default(CSClientLogReq);
  [global::ProtoBuf.ProtoMember(110, IsRequired = false, Name=@"ClientLogReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSClientLogReq ClientLogReq
  {
    get { return _ClientLogReq; }
    set { _ClientLogReq = value; }
  }

  /// <summary>
  /// A reference type, as its null initializer shows. Tag 395 gives key 3162, encoded as 0xDA 0x18.
  /// It still takes only two bytes, as every tag up to 2047 does.
  /// </summary>
  private CSRoleInfoReq _roleInfoReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(395, IsRequired = false, Name=@"roleInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSRoleInfoReq roleInfoReq
  {
    get { return _roleInfoReq; }
    set { _roleInfoReq = value; }
  }

  /// <summary>
  /// Tag 115, key 922. If the same tag occurs twice in one input, protobuf-net merges the second
  /// occurrence into the instance already read rather than replacing it.
  /// </summary>
  private CSClientInfoReq _ClientInfoReq = default(CSClientInfoReq);
  [global::ProtoBuf.ProtoMember(115, IsRequired = false, Name=@"ClientInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSClientInfoReq ClientInfoReq
  {
    get { return _ClientInfoReq; }
    set { _ClientInfoReq = value; }
  }

  /// <summary>
  /// Tag 133, key 1066. The field number is the contract with the peer: renaming this property or
  /// its Name string leaves the encoding unchanged, but changing 133 does not.
  /// </summary>
  private CSRenameReq _RenameReq = default(CSRenameReq);
  [global::ProtoBuf.ProtoMember(133, IsRequired = false, Name=@"RenameReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSRenameReq RenameReq
  {
    get { return _RenameReq; }
    set { _RenameReq = value; }
  }

  /// <summary>
  /// Tag 140, key 1122. Field numbers must be unique within this class. protobuf-net rejects the
  /// contract when it builds the model if two members share a number, so any new member needs a
  /// number not used anywhere in this file.
  /// </summary>
  private CSChangeCodeReq _ChangeCodeReq = default(CSChangeCodeReq);
  [global::ProtoBuf.ProtoMember(140, IsRequired = false, Name=@"ChangeCodeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChangeCodeReq ChangeCodeReq
  {
    get { return _ChangeCodeReq; }
    set { _ChangeCodeReq = value; }
  }
  
  /// <summary>
  /// Tag 264, key 2114, encoded as 0xC2 0x10. Each member is independent of the others, so nothing
  /// here stops a body carrying this one alongside any other. Every non-null member is written.
  /// </summary>
  private CSResetModelReq _ResetModelReq = default(CSResetModelReq);
  [global::ProtoBuf.ProtoMember(264, IsRequired = false, Name=@"ResetModelReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSResetModelReq ResetModelReq
  {
    get { return _ResetModelReq; }
    set { _ResetModelReq = value; }
  }
  
  /// <summary>
  /// A reference type, per its null initializer; tag 79 gives key 634. The setter stores the
  /// caller's object itself, so changes made to that object before serialization are what get
  /// encoded.
  /// </summary>
  private CSRoleRename _roleRename = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(79, IsRequired = false, Name=@"roleRename", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSRoleRename roleRename
  {
    get { return _roleRename; }
    set { _roleRename = value; }
  }

  /// <summary>
  /// Tag 241, key 1930, encoded as 0x8A 0x0F. An instance with no fields set is still written as
  /// its key, a zero length byte and no payload: three bytes in total.
  /// </summary>
  private CSRoleIsOnline _roleIsOnline = default(CSRoleIsOnline);
  [global::ProtoBuf.ProtoMember(241, IsRequired = false, Name=@"roleIsOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSRoleIsOnline roleIsOnline
  {
    get { return _roleIsOnline; }
    set { _roleIsOnline = value; }
  }

  /// <summary>
  /// A reference type under tag 266, key 2130. Leaving it null means the body simply does not carry
  /// this member.
  /// </summary>
  private CSNoticeClient _noticeClient = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(266, IsRequired = false, Name=@"noticeClient", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSNoticeClient noticeClient
  {
    get { return _noticeClient; }
    set { _noticeClient = value; }
  }

  /// <summary>
  /// Tag 307, key 2458, encoded as 0x9A 0x13. It takes two bytes because 2458 lies between 128 and
  /// 16383.
  /// </summary>
  private CSRoleLoginStep _roleLoginStep = default(CSRoleLoginStep);
  [global::ProtoBuf.ProtoMember(307, IsRequired = false, Name=@"roleLoginStep", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSRoleLoginStep roleLoginStep
  {
    get { return _roleLoginStep; }
    set { _roleLoginStep = value; }
  }

  /// <summary>
  /// A reference type, as the null initializer shows; tag 330 gives key 2642.
  /// </summary>
  private CSRoleStatusChangeReq _roleStatusChangeReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(330, IsRequired = false, Name=@"roleStatusChangeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSRoleStatusChangeReq roleStatusChangeReq
  {
    get { return _roleStatusChangeReq; }
    set { _roleStatusChangeReq = value; }
  }

  /// <summary>
  /// Tag 2, key 18, a single byte. The bag-prefixed members use tags 2, 13, 81, 134 and 176, spread
  /// across the number space rather than grouped.
  /// </summary>
  private CSBagSellReq _bagSellReq = default(CSBagSellReq);
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bagSellReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSBagSellReq bagSellReq
  {
    get { return _bagSellReq; }
    set { _bagSellReq = value; }
  }

  /// <summary>
  /// Tag 81, key 650. It sits next to tag 2 in the file but not on the wire, where members follow
  /// field-number order.
  /// </summary>
  private CSBagBatchSellReq _bagBatchSellReq = default(CSBagBatchSellReq);
  [global::ProtoBuf.ProtoMember(81, IsRequired = false, Name=@"bagBatchSellReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSBagBatchSellReq bagBatchSellReq
  {
    get { return _bagBatchSellReq; }
    set { _bagBatchSellReq = value; }
  }

  /// <summary>
  /// Tag 13 keeps a one-byte key: (13 &lt;&lt; 3) | 2 = 106.
  /// </summary>
  private CSBagComposeReq _bagComposeReq = default(CSBagComposeReq);
  [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"bagComposeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSBagComposeReq bagComposeReq
  {
    get { return _bagComposeReq; }
    set { _bagComposeReq = value; }
  }

  /// <summary>
  /// A reference type under tag 134, key 1074. The getter returns null to a reader whose input
  /// lacked this field.
  /// </summary>
  private CSBagSendItemReq _bagSendItemReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(134, IsRequired = false, Name=@"bagSendItemReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSBagSendItemReq bagSendItemReq
  {
    get { return _bagSendItemReq; }
    set { _bagSendItemReq = value; }
  }

  /// <summary>
  /// Tag 176, key 1410, two bytes. This is the highest number among the bag-prefixed members.
  /// </summary>
  private CSBagGiftUseReq _bagGiftUseReq = default(CSBagGiftUseReq);
  [global::ProtoBuf.ProtoMember(176, IsRequired = false, Name=@"bagGiftUseReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSBagGiftUseReq bagGiftUseReq
  {
    get { return _bagGiftUseReq; }
    set { _bagGiftUseReq = value; }
  }

  /// <summary>
  /// The card-prefixed members use tags 3, 8, 9, 10, 73, 235 and 236. The first four have one-byte
  /// keys; here (3 &lt;&lt; 3) | 2 = 26.
  /// </summary>
  private CSCardSummonReq _cardSummon = default(CSCardSummonReq);
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cardSummon", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCardSummonReq cardSummon
  {
    get { return _cardSummon; }
    set { _cardSummon = value; }
  }

  /// <summary>
  /// Tag 8, key 66, one byte. Each occurrence costs one key byte less than it would under any tag
  /// from 16 upward.
  /// </summary>
  private CSCardWearReq _cardWear = default(CSCardWearReq);
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cardWear", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCardWearReq cardWear
  {
    get { return _cardWear; }
    set { _cardWear = value; }
  }

  /// <summary>
  /// Tag 9, key 74, one byte. The length prefix after the key grows independently: a 200-byte
  /// payload needs a two-byte length, so the member takes 1 + 2 + 200 = 203 bytes.
  /// </summary>
  private CSCardAdvReq _cardAdv = default(CSCardAdvReq);
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"cardAdv", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCardAdvReq cardAdv
  {
    get { return _cardAdv; }
    set { _cardAdv = value; }
  }

  /// <summary>
  /// A reference type under tag 10, key 82.
  /// </summary>
  private CSCardStarUpReq _cardStarUp = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"cardStarUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCardStarUpReq cardStarUp
  {
    get { return _cardStarUp; }
    set { _cardStarUp = value; }
  }

  /// <summary>
  /// A reference type under tag 73, key 586, encoded as 0xCA 0x04. Only the number 73 matters to
  /// the peer; the C# names can change freely.
  /// </summary>
  private CSCardChangeTeamMember _CardChangeTeamMember = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(73, IsRequired = false, Name=@"CardChangeTeamMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCardChangeTeamMember CardChangeTeamMember
  {
    get { return _CardChangeTeamMember; }
    set { _CardChangeTeamMember = value; }
  }

  /// <summary>
  /// Tag 235, key 1882.
  /// </summary>
  private CSCardZhuLingReq _cardZhuLing = default(CSCardZhuLingReq);
  [global::ProtoBuf.ProtoMember(235, IsRequired = false, Name=@"cardZhuLing", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCardZhuLingReq cardZhuLing
  {
    get { return _cardZhuLing; }
    set { _cardZhuLing = value; }
  }

  /// <summary>
  /// Tags 235 and 236 are adjacent and give keys 1882 and 1890.
  /// </summary>
  private CSCardMJTangReq _MJTang = default(CSCardMJTangReq);
  [global::ProtoBuf.ProtoMember(236, IsRequired = false, Name=@"MJTang", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCardMJTangReq MJTang
  {
    get { return _MJTang; }
    set { _MJTang = value; }
  }

  /// <summary>
  /// Tag 12, key 98, one byte. Tag 11 is not declared, so a field 11 sent by a peer ends up in the
  /// extension store.
  /// </summary>
  private CSGMExecute _gmExecute = default(CSGMExecute);
  [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"gmExecute", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGMExecute gmExecute
  {
    get { return _gmExecute; }
    set { _gmExecute = value; }
  }

  /// <summary>
  /// A reference type. The pworld-prefixed members take tags 14, 15, 16, 17, 28, 37, 57 and 247.
  /// Tag 14 gives key 114, which is under 128 and so fits in one byte.
  /// </summary>
  private CSPworldStartReq _pworldStartReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"pworldStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSPworldStartReq pworldStartReq
  {
    get { return _pworldStartReq; }
    set { _pworldStartReq = value; }
  }

  /// <summary>
  /// Tag 15 is the last number with a one-byte key: (15 &lt;&lt; 3) | 2 = 122.
  /// </summary>
  private CSPworldFinishReq _pworldFinishReq = default(CSPworldFinishReq);
  [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"pworldFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPworldFinishReq pworldFinishReq
  {
    get { return _pworldFinishReq; }
    set { _pworldFinishReq = value; }
  }

  /// <summary>
  /// Tag 16 is the first number that needs two key bytes: (16 &lt;&lt; 3) | 2 = 130, which exceeds
  /// 127 and encodes as 0x82 0x01.
  /// </summary>
  private CSPworldGetrewardReq _pworldGetrewardReq = default(CSPworldGetrewardReq);
  [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"pworldGetrewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPworldGetrewardReq pworldGetrewardReq
  {
    get { return _pworldGetrewardReq; }
    set { _pworldGetrewardReq = value; }
  }

  /// <summary>
  /// A reference type under tag 17, key 138.
  /// </summary>
  private CSPworldSweepReq _pworldSweepReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"pworldSweepReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSPworldSweepReq pworldSweepReq
  {
    get { return _pworldSweepReq; }
    set { _pworldSweepReq = value; }
  }

  /// <summary>
  /// Tag 28, key 226.
  /// </summary>
  private CSPworldPauseReq _pworldPauseReq = default(CSPworldPauseReq);
  [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"pworldPauseReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPworldPauseReq pworldPauseReq
  {
    get { return _pworldPauseReq; }
    set { _pworldPauseReq = value; }
  }

  /// <summary>
  /// Tag 37, key 298.
  /// </summary>
  private CSPworldQuitReq _pworldQuitReq = default(CSPworldQuitReq);
  [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"pworldQuitReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPworldQuitReq pworldQuitReq
  {
    get { return _pworldQuitReq; }
    set { _pworldQuitReq = value; }
  }

  /// <summary>
  /// Tag 57, key 458.
  /// </summary>
  private CSPworldBuySweeptimesReq _pworldBuySweeptimesReq = default(CSPworldBuySweeptimesReq);
  [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"pworldBuySweeptimesReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPworldBuySweeptimesReq pworldBuySweeptimesReq
  {
    get { return _pworldBuySweeptimesReq; }
    set { _pworldBuySweeptimesReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 247, key 1978, encoded as 0xBA 0x0F.
  /// </summary>
  private CSPworldBuyPower _pworldBuyPower = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(247, IsRequired = false, Name=@"pworldBuyPower", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSPworldBuyPower pworldBuyPower
  {
    get { return _pworldBuyPower; }
    set { _pworldBuyPower = value; }
  }

  /// <summary>
  /// The property name and its type name differ. protobuf-net identifies the member on the wire
  /// only by tag 18, key 146.
  /// </summary>
  private CSLevupSkillReq _LevUpSkillRep = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"LevUpSkillRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSLevupSkillReq LevUpSkillRep
  {
    get { return _LevUpSkillRep; }
    set { _LevUpSkillRep = value; }
  }

  /// <summary>
  /// Tag 132, key 1058.
  /// </summary>
  private CSAdvSkillReq _AdvSkillRep = default(CSAdvSkillReq);
  [global::ProtoBuf.ProtoMember(132, IsRequired = false, Name=@"AdvSkillRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAdvSkillReq AdvSkillRep
  {
    get { return _AdvSkillRep; }
    set { _AdvSkillRep = value; }
  }

  /// <summary>
  /// Tag 20, key 162.
  /// </summary>
  private CSShiPinStrengthReq _spStrength = default(CSShiPinStrengthReq);
  [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"spStrength", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSShiPinStrengthReq spStrength
  {
    get { return _spStrength; }
    set { _spStrength = value; }
  }

  /// <summary>
  /// A reference type. The rank-prefixed members use tags 23 and 24; this one has key 186.
  /// </summary>
  private CSRankShowInfoReq _RankShowInfoReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"RankShowInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSRankShowInfoReq RankShowInfoReq
  {
    get { return _RankShowInfoReq; }
    set { _RankShowInfoReq = value; }
  }

  /// <summary>
  /// A reference type under tag 24, key 194.
  /// </summary>
  private CSRankRoleInfoReq _RankRoleInfoReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"RankRoleInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSRankRoleInfoReq RankRoleInfoReq
  {
    get { return _RankRoleInfoReq; }
    set { _RankRoleInfoReq = value; }
  }

  /// <summary>
  /// The arena-prefixed members take the run 25, 26, 27, with keys 202, 210 and 218. This one is a
  /// reference type.
  /// </summary>
  private CSArenaOpponentInfoReq _arenaOpponentInfoReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"arenaOpponentInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSArenaOpponentInfoReq arenaOpponentInfoReq
  {
    get { return _arenaOpponentInfoReq; }
    set { _arenaOpponentInfoReq = value; }
  }

  /// <summary>
  /// A reference type under tag 26, key 210.
  /// </summary>
  private CSArenaStartReq _arenaStartReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"arenaStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSArenaStartReq arenaStartReq
  {
    get { return _arenaStartReq; }
    set { _arenaStartReq = value; }
  }

  /// <summary>
  /// Tag 27, key 218.
  /// </summary>
  private CSArenaFinishReq _arenaFinishReq = default(CSArenaFinishReq);
  [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"arenaFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSArenaFinishReq arenaFinishReq
  {
    get { return _arenaFinishReq; }
    set { _arenaFinishReq = value; }
  }

  /// <summary>
  /// A reference type under tag 30, key 242. Tag 29 is not declared, so a field 29 arriving from a
  /// peer lands in the extension store.
  /// </summary>
  private CSRequestShakeReq _RequestShakeReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"RequestShakeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSRequestShakeReq RequestShakeReq
  {
    get { return _RequestShakeReq; }
    set { _RequestShakeReq = value; }
  }

  /// <summary>
  /// A reference type under tag 31, key 250.
  /// </summary>
  private CSDrawDoReq _drawDo = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"drawDo", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSDrawDoReq drawDo
  {
    get { return _drawDo; }
    set { _drawDo = value; }
  }

  /// <summary>
  /// Its type is SCHeartBeat rather than one of the CS-prefixed types most members use. It is
  /// encoded the same way, under tag 32 with key 258.
  /// </summary>
  private SCHeartBeat _heartbeat = null;
  [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"heartbeat", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public SCHeartBeat heartbeat
  {
    // A heartbeat carrying an empty SCHeartBeat is written as key 258 (two bytes) plus a zero
    // length byte, three bytes in all. A null here writes nothing.
    get { return _heartbeat; }
    set { _heartbeat = value; }
  }

  /// <summary>
  /// The activity-prefixed members use tags 33, 34, 35 and 179; tag 33 gives key 266.
  /// </summary>
  private CSActivityDataReq _activityDataReq = default(CSActivityDataReq);
  [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"activityDataReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSActivityDataReq activityDataReq
  {
    get { return _activityDataReq; }
    set { _activityDataReq = value; }
  }

  /// <summary>
  /// Tag 34, key 274.
  /// </summary>
  private CSActivityStartReq _activityStartReq = default(CSActivityStartReq);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"activityStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSActivityStartReq activityStartReq
  {
    get { return _activityStartReq; }
    set { _activityStartReq = value; }
  }

  /// <summary>
  /// A reference type under tag 35, key 282.
  /// </summary>
  private CSActivityFinishReq _activityFinishReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"activityFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSActivityFinishReq activityFinishReq
  {
    get { return _activityFinishReq; }
    set { _activityFinishReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 179, key 1434. It is declared among the other activity members even
  /// though its number is far from theirs.
  /// </summary>
  private CSActivitySweepReq _activitySweepReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(179, IsRequired = false, Name=@"activitySweepReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSActivitySweepReq activitySweepReq
  {
    get { return _activitySweepReq; }
    set { _activitySweepReq = value; }
  }

  /// <summary>
  /// The diamond-prefixed members take tags 141, 142, 143, 152, 201 and 233; tag 141 gives key
  /// 1130.
  /// </summary>
  private CSDiamondBuyByPidReq _diamondBuyByPidReq = default(CSDiamondBuyByPidReq);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(141, IsRequired = false, Name=@"diamondBuyByPidReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSDiamondBuyByPidReq diamondBuyByPidReq
  {
    get { return _diamondBuyByPidReq; }
    set { _diamondBuyByPidReq = value; }
  }
  
  /// <summary>
  /// Tag 335, key 2682.
  /// </summary>
  private CSPlayerCanBuyReq _playerCanBuyReq = default(CSPlayerCanBuyReq);
  [global::ProtoBuf.ProtoMember(335, IsRequired = false, Name=@"playerCanBuyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPlayerCanBuyReq playerCanBuyReq
  {
    get { return _playerCanBuyReq; }
    set { _playerCanBuyReq = value; }
  }

  /// <summary>
  /// Tag 142, key 1138.
  /// </summary>
  private CSDiamondReBuyReq _diamondReBuyReq = default(CSDiamondReBuyReq);
  [global::ProtoBuf.ProtoMember(142, IsRequired = false, Name=@"diamondReBuyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSDiamondReBuyReq diamondReBuyReq
  {
    get { return _diamondReBuyReq; }
    set { _diamondReBuyReq = value; }
  }

  /// <summary>
  /// Tag 143, key 1146.
  /// </summary>
  private CSDiamondCheckReq _diamondcheckReq = default(CSDiamondCheckReq);
  [global::ProtoBuf.ProtoMember(143, IsRequired = false, Name=@"diamondcheckReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSDiamondCheckReq diamondcheckReq
  {
    get { return _diamondcheckReq; }
    set { _diamondcheckReq = value; }
  }


  /// <summary>
  /// A reference type under tag 152, key 1218.
  /// </summary>
  private CSDiamondOrderReq _diamondorderReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(152, IsRequired = false, Name=@"diamondorderReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSDiamondOrderReq diamondorderReq
  {
    get { return _diamondorderReq; }
    set { _diamondorderReq = value; }
  }

  /// <summary>
  /// Tag 201, key 1610.
  /// </summary>
  private CSDiamondRepeatedReq _diamondrepeatedReq = default(CSDiamondRepeatedReq);
  [global::ProtoBuf.ProtoMember(201, IsRequired = false, Name=@"diamondrepeatedReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSDiamondRepeatedReq diamondrepeatedReq
  {
    get { return _diamondrepeatedReq; }
    set { _diamondrepeatedReq = value; }
  }

  /// <summary>
  /// A reference type under tag 233, key 1866.
  /// </summary>
  private CSdiamondcbLogreq _diamondlogReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(233, IsRequired = false, Name=@"diamondlogReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSdiamondcbLogreq diamondlogReq
  {
    get { return _diamondlogReq; }
    set { _diamondlogReq = value; }
  }
  
  /// <summary>
  /// Tag 343, key 2746.
  /// </summary>
  private CSIOSSmallPayReq _iosSmallPayReq = default(CSIOSSmallPayReq);
  [global::ProtoBuf.ProtoMember(343, IsRequired = false, Name=@"iosSmallPayReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSIOSSmallPayReq iosSmallPayReq
  {
    get { return _iosSmallPayReq; }
    set { _iosSmallPayReq = value; }
  }

  /// <summary>
  /// Tag 39, key 314.
  /// </summary>
  private CSMailReadedReq _MailReadedReq = default(CSMailReadedReq);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"MailReadedReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSMailReadedReq MailReadedReq
  {
    get { return _MailReadedReq; }
    set { _MailReadedReq = value; }
  }

  /// <summary>
  /// The task-prefixed members use tags 40, 136, 263, 267, 329, 379, 388 and 3001; tag 263 gives
  /// key 2106.
  /// </summary>
  private CSTaskAcceptReq _taskAccept = default(CSTaskAcceptReq);
  [global::ProtoBuf.ProtoMember(263, IsRequired = false, Name=@"taskAccept", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTaskAcceptReq taskAccept
  {
    get { return _taskAccept; }
    set { _taskAccept = value; }
  }

  /// <summary>
  /// A reference type under tag 40, key 322.
  /// </summary>
  private CSTaskCommitReq _taskCommit = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"taskCommit", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTaskCommitReq taskCommit
  {
    get { return _taskCommit; }
    set { _taskCommit = value; }
  }
  
  /// <summary>
  /// Tag 136, key 1090.
  /// </summary>
  private CSTaskActiveRewardReq _taskActiveReward = default(CSTaskActiveRewardReq);
  [global::ProtoBuf.ProtoMember(136, IsRequired = false, Name=@"taskActiveReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTaskActiveRewardReq taskActiveReward
  {
    get { return _taskActiveReward; }
    set { _taskActiveReward = value; }
  }

  /// <summary>
  /// Tag 267, key 2138.
  /// </summary>
  private CSTaskTalkedReq _taskTalked = default(CSTaskTalkedReq);
  [global::ProtoBuf.ProtoMember(267, IsRequired = false, Name=@"taskTalked", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTaskTalkedReq taskTalked
  {
    get { return _taskTalked; }
    set { _taskTalked = value; }
  }
  
  /// <summary>
  /// Tag 329, key 2634.
  /// </summary>
  private CSTaskOneKeyFinishReq _taskOneKeyFinishReq = default(CSTaskOneKeyFinishReq);
  [global::ProtoBuf.ProtoMember(329, IsRequired = false, Name=@"taskOneKeyFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTaskOneKeyFinishReq taskOneKeyFinishReq
  {
    get { return _taskOneKeyFinishReq; }
    set { _taskOneKeyFinishReq = value; }
  }

  /// <summary>
  /// Tag 379, key 3034.
  /// </summary>
  private CSTaskGenerateHoopTaskReq _taskGenerateHoopTaskReq = default(CSTaskGenerateHoopTaskReq);
  [global::ProtoBuf.ProtoMember(379, IsRequired = false, Name=@"taskGenerateHoopTaskReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTaskGenerateHoopTaskReq taskGenerateHoopTaskReq
  {
    get { return _taskGenerateHoopTaskReq; }
    set { _taskGenerateHoopTaskReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 388, key 3106.
  /// </summary>
  private CSTaskPromoteStar _taskPromoteStar = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(388, IsRequired = false, Name=@"taskPromoteStar", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTaskPromoteStar taskPromoteStar
  {
    get { return _taskPromoteStar; }
    set { _taskPromoteStar = value; }
  }

  /// <summary>
  /// The chat-prefixed members use tags 41, 42, 44, 244, 265, 313, 314, 315 and 339. Tag 41 gives
  /// key 330, and tag 43 is not declared.
  /// </summary>
  private CSChatWorldReq _chatWorld = default(CSChatWorldReq);
  [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"chatWorld", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChatWorldReq chatWorld
  {
    get { return _chatWorld; }
    set { _chatWorld = value; }
  }

  /// <summary>
  /// A reference type under tag 42, key 338.
  /// </summary>
  private CSChatSocialdReq _chatSocial = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"chatSocial", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSChatSocialdReq chatSocial
  {
    get { return _chatSocial; }
    set { _chatSocial = value; }
  }

  /// <summary>
  /// Tag 44, key 354.
  /// </summary>
  private CSChatPrivateReq _chatPrivate = default(CSChatPrivateReq);
  [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"chatPrivate", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChatPrivateReq chatPrivate
  {
    get { return _chatPrivate; }
    set { _chatPrivate = value; }
  }

  /// <summary>
  /// A reference type under tag 265, key 2122.
  /// </summary>
  private CSChatViewReq _chatView = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(265, IsRequired = false, Name=@"chatView", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSChatViewReq chatView
  {
    get { return _chatView; }
    set { _chatView = value; }
  }

  /// <summary>
  /// A reference type under tag 244, key 1954.
  /// </summary>
  private CSChatTalkReq _chatTalk = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(244, IsRequired = false, Name=@"chatTalk", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSChatTalkReq chatTalk
  {
    get { return _chatTalk; }
    set { _chatTalk = value; }
  }
  
  /// <summary>
  /// Tags 313, 314 and 315 run consecutively; this first one has key 2506.
  /// </summary>
  private CSChatSetSpokerReq _chatSetSpoker = default(CSChatSetSpokerReq);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(313, IsRequired = false, Name=@"chatSetSpoker", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSChatSetSpokerReq chatSetSpoker
  {
    get { return _chatSetSpoker; }
    set { _chatSetSpoker = value; }
  }
  
  /// <summary>
  /// Tag 314, key 2514.
  /// </summary>
  private CSChatSetCommanderReq _chatSetCommander = default(CSChatSetCommanderReq);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(314, IsRequired = false, Name=@"chatSetCommander", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSChatSetCommanderReq chatSetCommander
  {
    get { return _chatSetCommander; }
    set { _chatSetCommander = value; }
  }
  
  /// <summary>
  /// Tag 315, key 2522.
  /// </summary>
  private CSChatCountrySilent _chatCountrySilent = default(CSChatCountrySilent);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(315, IsRequired = false, Name=@"chatCountrySilent", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSChatCountrySilent chatCountrySilent
  {
    get { return _chatCountrySilent; }
    set { _chatCountrySilent = value; }
  }
  
  /// <summary>
  /// Tag 339, key 2714.
  /// </summary>
  private CSChatCallRole _chatCallRole = default(CSChatCallRole);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(339, IsRequired = false, Name=@"chatCallRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSChatCallRole chatCallRole
  {
    get { return _chatCallRole; }
    set { _chatCallRole = value; }
  }
  
  /// <summary>
  /// A reference type. The shop-prefixed members use tags 46, 47 and 48, and tag 46 gives key 370.
  /// </summary>
  private CSShopBuyItemReq _ShopBuyItemReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"ShopBuyItemReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSShopBuyItemReq ShopBuyItemReq
  {
    get { return _ShopBuyItemReq; }
    set { _ShopBuyItemReq = value; }
  }

  /// <summary>
  /// Tag 47, key 378.
  /// </summary>
  private CSShopPayUpdateReq _ShopPayUpdateReq = default(CSShopPayUpdateReq);
  [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"ShopPayUpdateReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSShopPayUpdateReq ShopPayUpdateReq
  {
    get { return _ShopPayUpdateReq; }
    set { _ShopPayUpdateReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 48, key 386.
  /// </summary>
  private CSShopRongluReq _ShopRongluReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"ShopRongluReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSShopRongluReq ShopRongluReq
  {
    get { return _ShopRongluReq; }
    set { _ShopRongluReq = value; }
  }

  /// <summary>
  /// The avatar-prefixed members use tags 61, 62, 198, 217, 232 and 309; tag 61 gives key 490.
  /// </summary>
  private CSAvatarSetReq _avatarSetReq = default(CSAvatarSetReq);
  [global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"avatarSetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAvatarSetReq avatarSetReq
  {
    get { return _avatarSetReq; }
    set { _avatarSetReq = value; }
  }

  /// <summary>
  /// Tag 62, key 498.
  /// </summary>
  private CSAvatarBuyReq _avatarBuyReq = default(CSAvatarBuyReq);
  [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"avatarBuyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAvatarBuyReq avatarBuyReq
  {
    get { return _avatarBuyReq; }
    set { _avatarBuyReq = value; }
  }

  /// <summary>
  /// Tag 198, key 1586.
  /// </summary>
  private CSAvatarStrengthReq _avatarStrengthReq = default(CSAvatarStrengthReq);
  [global::ProtoBuf.ProtoMember(198, IsRequired = false, Name=@"avatarStrengthReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAvatarStrengthReq avatarStrengthReq
  {
    get { return _avatarStrengthReq; }
    set { _avatarStrengthReq = value; }
  }

  /// <summary>
  /// A reference type under tag 217, key 1738.
  /// </summary>
  private CSAvatarActiveReq _avatarActiveReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(217, IsRequired = false, Name=@"avatarActiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSAvatarActiveReq avatarActiveReq
  {
    get { return _avatarActiveReq; }
    set { _avatarActiveReq = value; }
  }
  
  /// <summary>
  /// Tag 232, key 1858.
  /// </summary>
  private CSAvatarWingHideReq _avatarWingHideReq = default(CSAvatarWingHideReq);
  [global::ProtoBuf.ProtoMember(232, IsRequired = false, Name=@"avatarWingHideReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAvatarWingHideReq avatarWingHideReq
  {
    get { return _avatarWingHideReq; }
    set { _avatarWingHideReq = value; }
  }
  
  /// <summary>
  /// Tag 309, key 2474.
  /// </summary>
  private CSAvatarWingUseReq _avatarWingUseReq = default(CSAvatarWingUseReq);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(309, IsRequired = false, Name=@"avatarWingUseReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSAvatarWingUseReq avatarWingUseReq
  {
    get { return _avatarWingUseReq; }
    set { _avatarWingUseReq = value; }
  }

  /// <summary>
  /// A reference type under tag 63, key 506.
  /// </summary>
  private CSClientLuaReq _clientLuaReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(63, IsRequired = false, Name=@"clientLuaReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSClientLuaReq clientLuaReq
  {
    get { return _clientLuaReq; }
    set { _clientLuaReq = value; }
  }

  /// <summary>
  /// A reference type. The view-prefixed members take tags 65, 66, 67 and 237; tag 65 gives key
  /// 522.
  /// </summary>
  private CSActivityViewEnter _viewEnterReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"viewEnterReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSActivityViewEnter viewEnterReq
  {
    get { return _viewEnterReq; }
    set { _viewEnterReq = value; }
  }

  /// <summary>
  /// A reference type under tag 66, key 530.
  /// </summary>
  private CSActivityViewLeave _viewLeaveReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name=@"viewLeaveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSActivityViewLeave viewLeaveReq
  {
    get { return _viewLeaveReq; }
    set { _viewLeaveReq = value; }
  }

  /// <summary>
  /// A reference type under tag 67, key 538.
  /// </summary>
  private CSActivityViewMove _viewMoveReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"viewMoveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSActivityViewMove viewMoveReq
  {
    get { return _viewMoveReq; }
    set { _viewMoveReq = value; }
  }
  
  /// <summary>
  /// Tag 237, key 1898.
  /// </summary>
  private CSActivityViewBuff _viewBuffReq = default(CSActivityViewBuff);
  [global::ProtoBuf.ProtoMember(237, IsRequired = false, Name=@"viewBuffReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSActivityViewBuff viewBuffReq
  {
    get { return _viewBuffReq; }
    set { _viewBuffReq = value; }
  }

  /// <summary>
  /// A reference type. The friends-prefixed members use tags 68 to 71 plus 238 and 239; tag 68
  /// gives key 546.
  /// </summary>
  private CSFriendsAdd _friendsAdd = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"friendsAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSFriendsAdd friendsAdd
  {
    get { return _friendsAdd; }
    set { _friendsAdd = value; }
  }

  /// <summary>
  /// A reference type under tag 69, key 554.
  /// </summary>
  private CSFriendsInviteRespond _friendsRespond = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"friendsRespond", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSFriendsInviteRespond friendsRespond
  {
    get { return _friendsRespond; }
    set { _friendsRespond = value; }
  }

  /// <summary>
  /// A reference type under tag 70, key 562.
  /// </summary>
  private CSFriendsDel _friendsDel = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"friendsDel", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSFriendsDel friendsDel
  {
    get { return _friendsDel; }
    set { _friendsDel = value; }
  }

  /// <summary>
  /// Tag 71, key 570.
  /// </summary>
  private CSFriendsSearch _friendsSearch = default(CSFriendsSearch);
  [global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"friendsSearch", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSFriendsSearch friendsSearch
  {
    get { return _friendsSearch; }
    set { _friendsSearch = value; }
  }

  /// <summary>
  /// A reference type under tag 238, key 1906.
  /// </summary>
  private CSFriendsBlack _friendsBlack = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(238, IsRequired = false, Name=@"friendsBlack", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSFriendsBlack friendsBlack
  {
    get { return _friendsBlack; }
    set { _friendsBlack = value; }
  }

  /// <summary>
  /// Tag 239, key 1914.
  /// </summary>
  private CSFriendsUnblack _friendsUnblack = default(CSFriendsUnblack);
  [global::ProtoBuf.ProtoMember(239, IsRequired = false, Name=@"friendsUnblack", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSFriendsUnblack friendsUnblack
  {
    get { return _friendsUnblack; }
    set { _friendsUnblack = value; }
  }

  /// <summary>
  /// Tag 74, key 594. Tag 72 is not declared, so input carrying it is kept only in the extension
  /// store.
  /// </summary>
  private CSFetterActiveReq _fetterActiveReq = default(CSFetterActiveReq);
  [global::ProtoBuf.ProtoMember(74, IsRequired = false, Name=@"fetterActiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSFetterActiveReq fetterActiveReq
  {
    get { return _fetterActiveReq; }
    set { _fetterActiveReq = value; }
  }

  /// <summary>
  /// The clientstore members use tags 76 and 77, with the player store on 113; tag 76 gives key
  /// 610.
  /// </summary>
  private CSClientStoreSetReq _clientstoreSetReq = default(CSClientStoreSetReq);
  [global::ProtoBuf.ProtoMember(76, IsRequired = false, Name=@"clientstoreSetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSClientStoreSetReq clientstoreSetReq
  {
    get { return _clientstoreSetReq; }
    set { _clientstoreSetReq = value; }
  }

  /// <summary>
  /// A reference type under tag 77, key 618.
  /// </summary>
  private CSClientStoreGetReq _clientstoreGetReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(77, IsRequired = false, Name=@"clientstoreGetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSClientStoreGetReq clientstoreGetReq
  {
    get { return _clientstoreGetReq; }
    set { _clientstoreGetReq = value; }
  }
  
  /// <summary>
  /// Tag 113, key 906.
  /// </summary>
  private CSClientPlayerStoreSetReq _clientPlayerStoreSetReq = default(CSClientPlayerStoreSetReq);
  [global::ProtoBuf.ProtoMember(113, IsRequired = false, Name=@"clientPlayerStoreSetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSClientPlayerStoreSetReq clientPlayerStoreSetReq
  {
    get { return _clientPlayerStoreSetReq; }
    set { _clientPlayerStoreSetReq = value; }
  }

  /// <summary>
  /// The guild-prefixed members form the largest group, spread from tag 82 up to 375. Tag 82 gives
  /// key 658, encoded as 0x92 0x05.
  /// </summary>
  private CSGuildListReq _guildListReq = default(CSGuildListReq);
  [global::ProtoBuf.ProtoMember(82, IsRequired = false, Name=@"guildListReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildListReq guildListReq
  {
    get { return _guildListReq; }
    set { _guildListReq = value; }
  }

  /// <summary>
  /// A reference type under tag 83, key 666.
  /// </summary>
  private CSGuildCreateReq _guildCreateReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(83, IsRequired = false, Name=@"guildCreateReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGuildCreateReq guildCreateReq
  {
    get { return _guildCreateReq; }
    set { _guildCreateReq = value; }
  }

  /// <summary>
  /// Tag 84, key 674.
  /// </summary>
  private CSGuildApplyReq _guildApplyReq = default(CSGuildApplyReq);
  [global::ProtoBuf.ProtoMember(84, IsRequired = false, Name=@"guildApplyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildApplyReq guildApplyReq
  {
    get { return _guildApplyReq; }
    set { _guildApplyReq = value; }
  }

  /// <summary>
  /// Tag 85, key 682.
  /// </summary>
  private CSGuildPreviewReq _guildPreviewReq = default(CSGuildPreviewReq);
  [global::ProtoBuf.ProtoMember(85, IsRequired = false, Name=@"guildPreviewReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildPreviewReq guildPreviewReq
  {
    get { return _guildPreviewReq; }
    set { _guildPreviewReq = value; }
  }

  /// <summary>
  /// Tag 86, key 690.
  /// </summary>
  private CSGuildSearchReq _guildSearchReq = default(CSGuildSearchReq);
  [global::ProtoBuf.ProtoMember(86, IsRequired = false, Name=@"guildSearchReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildSearchReq guildSearchReq
  {
    get { return _guildSearchReq; }
    set { _guildSearchReq = value; }
  }

  /// <summary>
  /// Tag 91, key 730.
  /// </summary>
  private CSGuildAcceptReq _guildAcceptReq = default(CSGuildAcceptReq);
  [global::ProtoBuf.ProtoMember(91, IsRequired = false, Name=@"guildAcceptReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildAcceptReq guildAcceptReq
  {
    get { return _guildAcceptReq; }
    set { _guildAcceptReq = value; }
  }

  /// <summary>
  /// Tag 93, key 746.
  /// </summary>
  private CSGuildSetAddConditionReq _guildSetAddConditionReq = default(CSGuildSetAddConditionReq);
  [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name=@"guildSetAddConditionReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildSetAddConditionReq guildSetAddConditionReq
  {
    get { return _guildSetAddConditionReq; }
    set { _guildSetAddConditionReq = value; }
  }

  /// <summary>
  /// Tag 94, key 754.
  /// </summary>
  private CSGuildDissolveReq _guildDissolveReq = default(CSGuildDissolveReq);
  [global::ProtoBuf.ProtoMember(94, IsRequired = false, Name=@"guildDissolveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildDissolveReq guildDissolveReq
  {
    get { return _guildDissolveReq; }
    set { _guildDissolveReq = value; }
  }

  /// <summary>
  /// A reference type under tag 96, key 770.
  /// </summary>
  private CSGuildSetNoticeReq _guildSetNoticeReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(96, IsRequired = false, Name=@"guildSetNoticeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGuildSetNoticeReq guildSetNoticeReq
  {
    get { return _guildSetNoticeReq; }
    set { _guildSetNoticeReq = value; }
  }

  /// <summary>
  /// A reference type under tag 97, key 778.
  /// </summary>
  private CSGuildKickMemberReq _guildKickMemberReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(97, IsRequired = false, Name=@"guildKickMemberReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGuildKickMemberReq guildKickMemberReq
  {
    get { return _guildKickMemberReq; }
    set { _guildKickMemberReq = value; }
  }

  /// <summary>
  /// Tag 98, key 786.
  /// </summary>
  private CSGuildTransferReq _guildTransferReq = default(CSGuildTransferReq);
  [global::ProtoBuf.ProtoMember(98, IsRequired = false, Name=@"guildTransferReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildTransferReq guildTransferReq
  {
    get { return _guildTransferReq; }
    set { _guildTransferReq = value; }
  }

  /// <summary>
  /// Tag 99, key 794.
  /// </summary>
  private CSGuildPromoteReq _guildPromoteReq = default(CSGuildPromoteReq);
  [global::ProtoBuf.ProtoMember(99, IsRequired = false, Name=@"guildPromoteReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildPromoteReq guildPromoteReq
  {
    get { return _guildPromoteReq; }
    set { _guildPromoteReq = value; }
  }

  /// <summary>
  /// Tag 119, key 954.
  /// </summary>
  private CSGuildApplyInfoReq _guildApplyInfoReq = default(CSGuildApplyInfoReq);
  [global::ProtoBuf.ProtoMember(119, IsRequired = false, Name=@"guildApplyInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildApplyInfoReq guildApplyInfoReq
  {
    get { return _guildApplyInfoReq; }
    set { _guildApplyInfoReq = value; }
  }

  /// <summary>
  /// A reference type under tag 220, key 1762.
  /// </summary>
  private CSGuildRenameReq _guildRenameReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(220, IsRequired = false, Name=@"guildRenameReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGuildRenameReq guildRenameReq
  {
    get { return _guildRenameReq; }
    set { _guildRenameReq = value; }
  }

  /// <summary>
  /// Tags 272 and 273 pair up here, with keys 2178 and 2186.
  /// </summary>
  private CSGuildPanTaoHuiOpenReq _guildPantaohuiOpenReq = default(CSGuildPanTaoHuiOpenReq);
  [global::ProtoBuf.ProtoMember(272, IsRequired = false, Name=@"guildPantaohuiOpenReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildPanTaoHuiOpenReq guildPantaohuiOpenReq
  {
    get { return _guildPantaohuiOpenReq; }
    set { _guildPantaohuiOpenReq = value; }
  }

  /// <summary>
  /// Tag 273, key 2186.
  /// </summary>
  private CSGuildPanTaoHuiStatusReq _guildPantaohuiStatusReq = default(CSGuildPanTaoHuiStatusReq);
  [global::ProtoBuf.ProtoMember(273, IsRequired = false, Name=@"guildPantaohuiStatusReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildPanTaoHuiStatusReq guildPantaohuiStatusReq
  {
    get { return _guildPantaohuiStatusReq; }
    set { _guildPantaohuiStatusReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 318, key 2546.
  /// </summary>
  private CSGuildDonate _guildDonate = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(318, IsRequired = false, Name=@"guildDonate", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGuildDonate guildDonate
  {
    get { return _guildDonate; }
    set { _guildDonate = value; }
  }
  
  /// <summary>
  /// Tag 364, key 2914.
  /// </summary>
  private CSGuildFightRankInfo _guildFightRankInfo = default(CSGuildFightRankInfo);
  [global::ProtoBuf.ProtoMember(364, IsRequired = false, Name=@"guildFightRankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildFightRankInfo guildFightRankInfo
  {
    get { return _guildFightRankInfo; }
    set { _guildFightRankInfo = value; }
  }

  /// <summary>
  /// Tag 365, key 2922.
  /// </summary>
  private CSGuildSendMail _guildSendMail = default(CSGuildSendMail);
  [global::ProtoBuf.ProtoMember(365, IsRequired = false, Name=@"guildSendMail", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildSendMail guildSendMail
  {
    get { return _guildSendMail; }
    set { _guildSendMail = value; }
  }

  /// <summary>
  /// A reference type under tag 375, key 3002.
  /// </summary>
  private CSGuildPanTaoHuiAuto _guildPantaohuiAuto = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(375, IsRequired = false, Name=@"guildPantaohuiAuto", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGuildPanTaoHuiAuto guildPantaohuiAuto
  {
    get { return _guildPantaohuiAuto; }
    set { _guildPantaohuiAuto = value; }
  }
  
  /// <summary>
  /// Tag 373, key 2986. It is declared after 375, but protobuf-net still writes it before 375
  /// because output follows field number.
  /// </summary>
  private CSGuildSetCollectionTimeReq _guildSetCollectionTimeReq = default(CSGuildSetCollectionTimeReq);
  [global::ProtoBuf.ProtoMember(373, IsRequired = false, Name=@"guildSetCollectionTimeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildSetCollectionTimeReq guildSetCollectionTimeReq
  {
    get { return _guildSetCollectionTimeReq; }
    set { _guildSetCollectionTimeReq = value; }
  }

  /// <summary>
  /// The fish-prefixed members use tags 105, 106, 108, 112 and 250; this one, tag 108, has key 866.
  /// </summary>
  private CSFishStartReq _fishStartReq = default(CSFishStartReq);
  [global::ProtoBuf.ProtoMember(108, IsRequired = false, Name=@"fishStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSFishStartReq fishStartReq
  {
    get { return _fishStartReq; }
    set { _fishStartReq = value; }
  }

  /// <summary>
  /// A reference type under tag 250, key 2002.
  /// </summary>
  private CSFishSweepReq _fishSweepReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(250, IsRequired = false, Name=@"fishSweepReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSFishSweepReq fishSweepReq
  {
    get { return _fishSweepReq; }
    set { _fishSweepReq = value; }
  }

  /// <summary>
  /// Tag 105, key 842.
  /// </summary>
  private CSFishFinishReq _fishFinishReq = default(CSFishFinishReq);
  [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"fishFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSFishFinishReq fishFinishReq
  {
    get { return _fishFinishReq; }
    set { _fishFinishReq = value; }
  }

  /// <summary>
  /// A reference type under tag 106, key 850.
  /// </summary>
  private CSFishBuyfishrodReq _fishBuyfishrodReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name=@"fishBuyfishrodReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSFishBuyfishrodReq fishBuyfishrodReq
  {
    get { return _fishBuyfishrodReq; }
    set { _fishBuyfishrodReq = value; }
  }

  /// <summary>
  /// Tag 112, key 898.
  /// </summary>
  private CSFishBuybaitReq _fishBuybaitReq = default(CSFishBuybaitReq);
  [global::ProtoBuf.ProtoMember(112, IsRequired = false, Name=@"fishBuybaitReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSFishBuybaitReq fishBuybaitReq
  {
    get { return _fishBuybaitReq; }
    set { _fishBuybaitReq = value; }
  }

  /// <summary>
  /// Tag 107, key 858.
  /// </summary>
  private CSArtifactRefiningReq _artifactRefiningReq = default(CSArtifactRefiningReq);
  [global::ProtoBuf.ProtoMember(107, IsRequired = false, Name=@"artifactRefiningReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSArtifactRefiningReq artifactRefiningReq
  {
    get { return _artifactRefiningReq; }
    set { _artifactRefiningReq = value; }
  }

  /// <summary>
  /// A reference type. The worldboss members use tags 116, 117 and 129; tag 116 gives key 930.
  /// </summary>
  private CSWorldBossDamageReq _worldbossdamageReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(116, IsRequired = false, Name=@"worldbossdamageReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSWorldBossDamageReq worldbossdamageReq
  {
    get { return _worldbossdamageReq; }
    set { _worldbossdamageReq = value; }
  }

  /// <summary>
  /// A reference type under tag 117, key 938.
  /// </summary>
  private CSWorldBossFuhuoReq _worldbossFuhuoReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(117, IsRequired = false, Name=@"worldbossFuhuoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSWorldBossFuhuoReq worldbossFuhuoReq
  {
    get { return _worldbossFuhuoReq; }
    set { _worldbossFuhuoReq = value; }
  }

  /// <summary>
  /// Tag 129, key 1034. Like every member here it goes into this body.
  /// </summary>
  private CSWorldBossEnterOrLeaveRsp _worldbossenterOrLeaveRsp = default(CSWorldBossEnterOrLeaveRsp);
  [global::ProtoBuf.ProtoMember(129, IsRequired = false, Name=@"worldbossenterOrLeaveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSWorldBossEnterOrLeaveRsp worldbossenterOrLeaveRsp
  {
    get { return _worldbossenterOrLeaveRsp; }
    set { _worldbossenterOrLeaveRsp = value; }
  }

  /// <summary>
  /// Tag 120, key 962.
  /// </summary>
  private CSGuildDicegetrewardReq _guildDicegetrewardReq = default(CSGuildDicegetrewardReq);
  [global::ProtoBuf.ProtoMember(120, IsRequired = false, Name=@"guildDicegetrewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildDicegetrewardReq guildDicegetrewardReq
  {
    get { return _guildDicegetrewardReq; }
    set { _guildDicegetrewardReq = value; }
  }

  /// <summary>
  /// Tag 121, key 970.
  /// </summary>
  private CSGuildDicebuytimesReq _guildDicebuytimesReq = default(CSGuildDicebuytimesReq);
  [global::ProtoBuf.ProtoMember(121, IsRequired = false, Name=@"guildDicebuytimesReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildDicebuytimesReq guildDicebuytimesReq
  {
    get { return _guildDicebuytimesReq; }
    set { _guildDicebuytimesReq = value; }
  }

  /// <summary>
  /// The guild pworld members run from 122 to 126 and add 274; tag 122 gives key 978.
  /// </summary>
  private CSGuildPworldOpencityReq _guildPworldOpencityReq = default(CSGuildPworldOpencityReq);
  [global::ProtoBuf.ProtoMember(122, IsRequired = false, Name=@"guildPworldOpencityReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildPworldOpencityReq guildPworldOpencityReq
  {
    get { return _guildPworldOpencityReq; }
    set { _guildPworldOpencityReq = value; }
  }

  /// <summary>
  /// Tag 123, key 986.
  /// </summary>
  private CSGuildPworldStartReq _guildPworldStartReq = default(CSGuildPworldStartReq);
  [global::ProtoBuf.ProtoMember(123, IsRequired = false, Name=@"guildPworldStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildPworldStartReq guildPworldStartReq
  {
    get { return _guildPworldStartReq; }
    set { _guildPworldStartReq = value; }
  }

  /// <summary>
  /// Tag 124, key 994.
  /// </summary>
  private CSGuildPworldFinishReq _guildPworldFinishReq = default(CSGuildPworldFinishReq);
  [global::ProtoBuf.ProtoMember(124, IsRequired = false, Name=@"guildPworldFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildPworldFinishReq guildPworldFinishReq
  {
    get { return _guildPworldFinishReq; }
    set { _guildPworldFinishReq = value; }
  }

  /// <summary>
  /// Tag 125, key 1002.
  /// </summary>
  private CSGuildPworldBuytimesReq _guildPworldBuytimesReq = default(CSGuildPworldBuytimesReq);
  [global::ProtoBuf.ProtoMember(125, IsRequired = false, Name=@"guildPworldBuytimesReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildPworldBuytimesReq guildPworldBuytimesReq
  {
    get { return _guildPworldBuytimesReq; }
    set { _guildPworldBuytimesReq = value; }
  }

  /// <summary>
  /// Tag 126, key 1010.
  /// </summary>
  private CSGuildPworldRankReq _guildPworldRankReq = default(CSGuildPworldRankReq);
  [global::ProtoBuf.ProtoMember(126, IsRequired = false, Name=@"guildPworldRankReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildPworldRankReq guildPworldRankReq
  {
    get { return _guildPworldRankReq; }
    set { _guildPworldRankReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 274, key 2194.
  /// </summary>
  private CSGuildPworldFirstRewardReq _guildPworldFirstRewardReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(274, IsRequired = false, Name=@"guildPworldFirstRewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGuildPworldFirstRewardReq guildPworldFirstRewardReq
  {
    get { return _guildPworldFirstRewardReq; }
    set { _guildPworldFirstRewardReq = value; }
  }

  /// <summary>
  /// Tag 127, key 1018.
  /// </summary>
  private CSGuildZlpSqReq _guildZlpSqReq = default(CSGuildZlpSqReq);
  [global::ProtoBuf.ProtoMember(127, IsRequired = false, Name=@"guildZlpSqReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildZlpSqReq guildZlpSqReq
  {
    get { return _guildZlpSqReq; }
    set { _guildZlpSqReq = value; }
  }

  /// <summary>
  /// Tag 128, key 1026. The type name differs in spelling from its neighbours, but only the tag
  /// ties it to the peer.
  /// </summary>
  private CSGuilZlpFenReq _guildZlpFenReq = default(CSGuilZlpFenReq);
  [global::ProtoBuf.ProtoMember(128, IsRequired = false, Name=@"guildZlpFenReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuilZlpFenReq guildZlpFenReq
  {
    get { return _guildZlpFenReq; }
    set { _guildZlpFenReq = value; }
  }

  /// <summary>
  /// Tag 135, key 1082.
  /// </summary>
  private CSGuildMineStartReq _guildMineStartReq = default(CSGuildMineStartReq);
  [global::ProtoBuf.ProtoMember(135, IsRequired = false, Name=@"guildMineStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildMineStartReq guildMineStartReq
  {
    get { return _guildMineStartReq; }
    set { _guildMineStartReq = value; }
  }

  /// <summary>
  /// Tag 150, key 1202.
  /// </summary>
  private CSGuideRewardReq _guideRewardReq = default(CSGuideRewardReq);
  [global::ProtoBuf.ProtoMember(150, IsRequired = false, Name=@"guideRewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuideRewardReq guideRewardReq
  {
    get { return _guideRewardReq; }
    set { _guideRewardReq = value; }
  }

  /// <summary>
  /// Tags 153 and 154 pair up here; this one has key 1226.
  /// </summary>
  private CSSendflowersSendReq _sendflowersSendReq = default(CSSendflowersSendReq);
  [global::ProtoBuf.ProtoMember(153, IsRequired = false, Name=@"sendflowersSendReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSSendflowersSendReq sendflowersSendReq
  {
    get { return _sendflowersSendReq; }
    set { _sendflowersSendReq = value; }
  }

  /// <summary>
  /// Tag 154, key 1234.
  /// </summary>
  private CSSendflowersOppreceiveReq _sendflowersOppreceiveReq = default(CSSendflowersOppreceiveReq);
  [global::ProtoBuf.ProtoMember(154, IsRequired = false, Name=@"sendflowersOppreceiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSSendflowersOppreceiveReq sendflowersOppreceiveReq
  {
    get { return _sendflowersOppreceiveReq; }
    set { _sendflowersOppreceiveReq = value; }
  }

  /// <summary>
  /// The phalanx-prefixed members take the run 155, 156, 157; tag 155 gives key 1242.
  /// </summary>
  private CSPhalanxSetCardReq _phalanxSetCardReq = default(CSPhalanxSetCardReq);
  [global::ProtoBuf.ProtoMember(155, IsRequired = false, Name=@"phalanxSetCardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPhalanxSetCardReq phalanxSetCardReq
  {
    get { return _phalanxSetCardReq; }
    set { _phalanxSetCardReq = value; }
  }

  /// <summary>
  /// Tag 156, key 1250.
  /// </summary>
  private CSPhalanxLevelUpReq _phalanxLevelUpReq = default(CSPhalanxLevelUpReq);
  [global::ProtoBuf.ProtoMember(156, IsRequired = false, Name=@"phalanxLevelUpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPhalanxLevelUpReq phalanxLevelUpReq
  {
    get { return _phalanxLevelUpReq; }
    set { _phalanxLevelUpReq = value; }
  }

  /// <summary>
  /// A reference type under tag 157, key 1258.
  /// </summary>
  private CSPhalanxSpaceUpReq _phalanxSpaceUpReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(157, IsRequired = false, Name=@"phalanxSpaceUpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSPhalanxSpaceUpReq phalanxSpaceUpReq
  {
    get { return _phalanxSpaceUpReq; }
    set { _phalanxSpaceUpReq = value; }
  }

  /// <summary>
  /// A reference type. The tworld-prefixed members use tags 160 to 175. Numbers 163, 167, 171 and
  /// 172 inside that span are not declared here. Tag 160 gives key 1282, encoded as 0x82 0x0A.
  /// </summary>
  private CSTWorldRoomList _tworldRoomListReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(160, IsRequired = false, Name=@"tworldRoomListReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldRoomList tworldRoomListReq
  {
    get { return _tworldRoomListReq; }
    set { _tworldRoomListReq = value; }
  }

  /// <summary>
  /// A reference type under tag 161, key 1290.
  /// </summary>
  private CSTWorldRoomCreate _tworldRoomCreateReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(161, IsRequired = false, Name=@"tworldRoomCreateReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldRoomCreate tworldRoomCreateReq
  {
    get { return _tworldRoomCreateReq; }
    set { _tworldRoomCreateReq = value; }
  }

  /// <summary>
  /// A reference type under tag 162, key 1298.
  /// </summary>
  private CSTWorldRoomJoin _tworldRoomJoinReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(162, IsRequired = false, Name=@"tworldRoomJoinReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldRoomJoin tworldRoomJoinReq
  {
    get { return _tworldRoomJoinReq; }
    set { _tworldRoomJoinReq = value; }
  }

  /// <summary>
  /// A reference type under tag 164, key 1314.
  /// </summary>
  private CSTWorldRoomKick _tworldRoomKickReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(164, IsRequired = false, Name=@"tworldRoomKickReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldRoomKick tworldRoomKickReq
  {
    get { return _tworldRoomKickReq; }
    set { _tworldRoomKickReq = value; }
  }

  /// <summary>
  /// A reference type under tag 165, key 1322.
  /// </summary>
  private CSTWorldRoomInvite _tworldRoomInviteReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(165, IsRequired = false, Name=@"tworldRoomInviteReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldRoomInvite tworldRoomInviteReq
  {
    get { return _tworldRoomInviteReq; }
    set { _tworldRoomInviteReq = value; }
  }

  /// <summary>
  /// A reference type under tag 166, key 1330.
  /// </summary>
  private CSTWorldRoomReply _tworldRoomReplyReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(166, IsRequired = false, Name=@"tworldRoomReplyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldRoomReply tworldRoomReplyReq
  {
    get { return _tworldRoomReplyReq; }
    set { _tworldRoomReplyReq = value; }
  }

  /// <summary>
  /// A reference type under tag 168, key 1346.
  /// </summary>
  private CSTWorldRoomReady _tworldRoomReadyReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(168, IsRequired = false, Name=@"tworldRoomReadyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldRoomReady tworldRoomReadyReq
  {
    get { return _tworldRoomReadyReq; }
    set { _tworldRoomReadyReq = value; }
  }

  /// <summary>
  /// A reference type under tag 169, key 1354.
  /// </summary>
  private CSTWorldRoomChat _tworldRoomChatReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(169, IsRequired = false, Name=@"tworldRoomChatReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldRoomChat tworldRoomChatReq
  {
    get { return _tworldRoomChatReq; }
    set { _tworldRoomChatReq = value; }
  }

  /// <summary>
  /// Tag 170, key 1362.
  /// </summary>
  private CSTWorldAddReward _tworldAddRewardReq = default(CSTWorldAddReward);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(170, IsRequired = false, Name=@"tworldAddRewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldAddReward tworldAddRewardReq
  {
    get { return _tworldAddRewardReq; }
    set { _tworldAddRewardReq = value; }
  }

  /// <summary>
  /// A reference type under tag 173, key 1386.
  /// </summary>
  private CSTWorldSync _tworldSyncReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(173, IsRequired = false, Name=@"tworldSyncReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldSync tworldSyncReq
  {
    get { return _tworldSyncReq; }
    set { _tworldSyncReq = value; }
  }

  /// <summary>
  /// A reference type under tag 174, key 1394.
  /// </summary>
  private CSTWorldRelive _tworldReliveReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(174, IsRequired = false, Name=@"tworldReliveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTWorldRelive tworldReliveReq
  {
    get { return _tworldReliveReq; }
    set { _tworldReliveReq = value; }
  }

  /// <summary>
  /// Tag 175, key 1402.
  /// </summary>
  private CSTWorldQuit _tworldQuitReq = default(CSTWorldQuit);
  [global::ProtoBuf.ProtoMember(175, IsRequired = false, Name=@"tworldQuitReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTWorldQuit tworldQuitReq
  {
    get { return _tworldQuitReq; }
    set { _tworldQuitReq = value; }
  }

  /// <summary>
  /// The gwar siege members take tags 183 to 188 plus 190 and 191; tag 183 gives key 1466.
  /// </summary>
  private CSGWarSiegeLeave _gwarSiegeLeaveReq = default(CSGWarSiegeLeave);
  [global::ProtoBuf.ProtoMember(183, IsRequired = false, Name=@"gwarSiegeLeaveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGWarSiegeLeave gwarSiegeLeaveReq
  {
    get { return _gwarSiegeLeaveReq; }
    set { _gwarSiegeLeaveReq = value; }
  }

  /// <summary>
  /// Tag 184, key 1474.
  /// </summary>
  private CSGWarSiegeInspire _gwarSiegeInspireReq = default(CSGWarSiegeInspire);
  [global::ProtoBuf.ProtoMember(184, IsRequired = false, Name=@"gwarSiegeInspireReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGWarSiegeInspire gwarSiegeInspireReq
  {
    get { return _gwarSiegeInspireReq; }
    set { _gwarSiegeInspireReq = value; }
  }

  /// <summary>
  /// A reference type under tag 185, key 1482.
  /// </summary>
  private CSGWarSiegeStart _gwarSiegeStartReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(185, IsRequired = false, Name=@"gwarSiegeStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarSiegeStart gwarSiegeStartReq
  {
    get { return _gwarSiegeStartReq; }
    set { _gwarSiegeStartReq = value; }
  }

  /// <summary>
  /// Tag 186, key 1490.
  /// </summary>
  private CSGWarSiegeSync _gwarSiegeSyncReq = default(CSGWarSiegeSync);
  [global::ProtoBuf.ProtoMember(186, IsRequired = false, Name=@"gwarSiegeSyncReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGWarSiegeSync gwarSiegeSyncReq
  {
    get { return _gwarSiegeSyncReq; }
    set { _gwarSiegeSyncReq = value; }
  }

  /// <summary>
  /// A reference type under tag 187, key 1498.
  /// </summary>
  private CSGWarSiegeDead _gwarSiegeDeadReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(187, IsRequired = false, Name=@"gwarSiegeDeadReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarSiegeDead gwarSiegeDeadReq
  {
    get { return _gwarSiegeDeadReq; }
    set { _gwarSiegeDeadReq = value; }
  }

  /// <summary>
  /// Tag 188, key 1506.
  /// </summary>
  private CSGWarSiegeRelive _gwarSiegeReliveReq = default(CSGWarSiegeRelive);
  [global::ProtoBuf.ProtoMember(188, IsRequired = false, Name=@"gwarSiegeReliveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGWarSiegeRelive gwarSiegeReliveReq
  {
    get { return _gwarSiegeReliveReq; }
    set { _gwarSiegeReliveReq = value; }
  }
  
  /// <summary>
  /// Tag 190, key 1522. Tag 189 is not declared.
  /// </summary>
  private CSGWarSiegeRank _gwarSiegeRankReq = default(CSGWarSiegeRank);
  [global::ProtoBuf.ProtoMember(190, IsRequired = false, Name=@"gwarSiegeRankReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGWarSiegeRank gwarSiegeRankReq
  {
    get { return _gwarSiegeRankReq; }
    set { _gwarSiegeRankReq = value; }
  }

  /// <summary>
  /// A reference type under tag 191, key 1530.
  /// </summary>
  private CSGWarSiegeGRank _gwarSiegeGRankReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(191, IsRequired = false, Name=@"gwarSiegeGRankReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarSiegeGRank gwarSiegeGRankReq
  {
    get { return _gwarSiegeGRankReq; }
    set { _gwarSiegeGRankReq = value; }
  }

  /// <summary>
  /// A reference type. The gwar duel members use tags 207 to 212, 214 to 216, 218 and 223; tag 207
  /// gives key 1658.
  /// </summary>
  private CSGWarDuelFinalist _gwarDuelFinalistReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(207, IsRequired = false, Name=@"gwarDuelFinalistReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarDuelFinalist gwarDuelFinalistReq
  {
    get { return _gwarDuelFinalistReq; }
    set { _gwarDuelFinalistReq = value; }
  }

  /// <summary>
  /// Tag 208, key 1666.
  /// </summary>
  private CSGWarDuelCanEnter _gwarDuelCanEnterReq = default(CSGWarDuelCanEnter);
  [global::ProtoBuf.ProtoMember(208, IsRequired = false, Name=@"gwarDuelCanEnterReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGWarDuelCanEnter gwarDuelCanEnterReq
  {
    get { return _gwarDuelCanEnterReq; }
    set { _gwarDuelCanEnterReq = value; }
  }

  /// <summary>
  /// A reference type under tag 209, key 1674.
  /// </summary>
  private CSGWarDuelEnter _gwarDuelEnterReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(209, IsRequired = false, Name=@"gwarDuelEnterReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarDuelEnter gwarDuelEnterReq
  {
    get { return _gwarDuelEnterReq; }
    set { _gwarDuelEnterReq = value; }
  }

  /// <summary>
  /// Tag 210, key 1682.
  /// </summary>
  private CSGWarDuelLeave _gwarDuelLeaveReq = default(CSGWarDuelLeave);
  [global::ProtoBuf.ProtoMember(210, IsRequired = false, Name=@"gwarDuelLeaveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGWarDuelLeave gwarDuelLeaveReq
  {
    get { return _gwarDuelLeaveReq; }
    set { _gwarDuelLeaveReq = value; }
  }

  /// <summary>
  /// A reference type under tag 211, key 1690.
  /// </summary>
  private CSGWarDuelGetOpponents _gwarDuelGetOpponentsReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(211, IsRequired = false, Name=@"gwarDuelGetOpponentsReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarDuelGetOpponents gwarDuelGetOpponentsReq
  {
    get { return _gwarDuelGetOpponentsReq; }
    set { _gwarDuelGetOpponentsReq = value; }
  }

  /// <summary>
  /// A reference type under tag 212, key 1698.
  /// </summary>
  private CSGWarDuelFightOver _gwarDuelFightOverReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(212, IsRequired = false, Name=@"gwarDuelFightOverReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarDuelFightOver gwarDuelFightOverReq
  {
    get { return _gwarDuelFightOverReq; }
    set { _gwarDuelFightOverReq = value; }
  }

  /// <summary>
  /// A reference type under tag 214, key 1714. Tag 213 is not declared.
  /// </summary>
  private CSGWarDuelRoundRst _gwarDuelRoundRstReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(214, IsRequired = false, Name=@"gwarDuelRoundRstReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarDuelRoundRst gwarDuelRoundRstReq
  {
    get { return _gwarDuelRoundRstReq; }
    set { _gwarDuelRoundRstReq = value; }
  }

  /// <summary>
  /// A reference type under tag 215, key 1722.
  /// </summary>
  private CSGWarDuelStatus _gwarDuelStatusReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(215, IsRequired = false, Name=@"gwarDuelStatusReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarDuelStatus gwarDuelStatusReq
  {
    get { return _gwarDuelStatusReq; }
    set { _gwarDuelStatusReq = value; }
  }

  /// <summary>
  /// A reference type under tag 216, key 1730.
  /// </summary>
  private CSGWarDuelResult _gwarDuelResultReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(216, IsRequired = false, Name=@"gwarDuelResultReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarDuelResult gwarDuelResultReq
  {
    get { return _gwarDuelResultReq; }
    set { _gwarDuelResultReq = value; }
  }

  /// <summary>
  /// A reference type under tag 218, key 1746.
  /// </summary>
  private CSGWarDuelPairs _gwarDuelPairsReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(218, IsRequired = false, Name=@"gwarDuelPairsReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarDuelPairs gwarDuelPairsReq
  {
    get { return _gwarDuelPairsReq; }
    set { _gwarDuelPairsReq = value; }
  }

  /// <summary>
  /// Tag 223, key 1786.
  /// </summary>
  private CSGWarDuelUI _gwarDuelUIReq = default(CSGWarDuelUI);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(223, IsRequired = false, Name=@"gwarDuelUIReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGWarDuelUI gwarDuelUIReq
  {
    get { return _gwarDuelUIReq; }
    set { _gwarDuelUIReq = value; }
  }

  /// <summary>
  /// The equip-prefixed members run from 192 to 200, skipping 198, which the avatar group holds.
  /// They also include 219, 224, 310, 336 and 397. Tag 192 gives key 1538.
  /// </summary>
  private CSEquipStrengthReq _equipStrengthReq = default(CSEquipStrengthReq);
  [global::ProtoBuf.ProtoMember(192, IsRequired = false, Name=@"equipStrengthReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEquipStrengthReq equipStrengthReq
  {
    get { return _equipStrengthReq; }
    set { _equipStrengthReq = value; }
  }

  /// <summary>
  /// A reference type under tag 193, key 1546.
  /// </summary>
  private CSEquipEquipsReq _equipEquipsReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(193, IsRequired = false, Name=@"equipEquipsReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSEquipEquipsReq equipEquipsReq
  {
    get { return _equipEquipsReq; }
    set { _equipEquipsReq = value; }
  }

  /// <summary>
  /// Tag 194, key 1554.
  /// </summary>
  private CSEquipAwakeReq _equipAwakeReq = default(CSEquipAwakeReq);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(194, IsRequired = false, Name=@"equipAwakeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSEquipAwakeReq equipAwakeReq
  {
    get { return _equipAwakeReq; }
    set { _equipAwakeReq = value; }
  }

  /// <summary>
  /// Tag 195, key 1562.
  /// </summary>
  private CSEquipComposeReq _equipComposeReq = default(CSEquipComposeReq);
  [global::ProtoBuf.ProtoMember(195, IsRequired = false, Name=@"equipComposeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEquipComposeReq equipComposeReq
  {
    get { return _equipComposeReq; }
    set { _equipComposeReq = value; }
  }

  /// <summary>
  /// Tag 196, key 1570.
  /// </summary>
  private CSEquipWeaponActiveReq _equipWeaponActiveReq = default(CSEquipWeaponActiveReq);
  [global::ProtoBuf.ProtoMember(196, IsRequired = false, Name=@"equipWeaponActiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEquipWeaponActiveReq equipWeaponActiveReq
  {
    get { return _equipWeaponActiveReq; }
    set { _equipWeaponActiveReq = value; }
  }

  /// <summary>
  /// Tag 197, key 1578.
  /// </summary>
  private CSEquipSellReq _equipSellReq = default(CSEquipSellReq);
  [global::ProtoBuf.ProtoMember(197, IsRequired = false, Name=@"equipSellReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEquipSellReq equipSellReq
  {
    get { return _equipSellReq; }
    set { _equipSellReq = value; }
  }

  /// <summary>
  /// A reference type under tag 199, key 1594.
  /// </summary>
  private CSEquipDownReq _equipDownReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(199, IsRequired = false, Name=@"equipDownReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSEquipDownReq equipDownReq
  {
    get { return _equipDownReq; }
    set { _equipDownReq = value; }
  }

  /// <summary>
  /// Tag 200, key 1602.
  /// </summary>
  private CSEquipWeaponSwapReq _equipWeaponSwapReq = default(CSEquipWeaponSwapReq);
  [global::ProtoBuf.ProtoMember(200, IsRequired = false, Name=@"equipWeaponSwapReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEquipWeaponSwapReq equipWeaponSwapReq
  {
    get { return _equipWeaponSwapReq; }
    set { _equipWeaponSwapReq = value; }
  }

  /// <summary>
  /// Tag 219, key 1754.
  /// </summary>
  private CSEquipSetQualityReq _equipSetQualityReq = default(CSEquipSetQualityReq);
  [global::ProtoBuf.ProtoMember(219, IsRequired = false, Name=@"equipSetQualityReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEquipSetQualityReq equipSetQualityReq
  {
    get { return _equipSetQualityReq; }
    set { _equipSetQualityReq = value; }
  }

  /// <summary>
  /// Tag 224, key 1794.
  /// </summary>
  private CSEquipResolveReq _equipResolveReq = default(CSEquipResolveReq);
  [global::ProtoBuf.ProtoMember(224, IsRequired = false, Name=@"equipResolveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEquipResolveReq equipResolveReq
  {
    get { return _equipResolveReq; }
    set { _equipResolveReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 310, key 2482.
  /// </summary>
  private CSEquipAdvanceReq _equipAdvanceReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(310, IsRequired = false, Name=@"equipAdvanceReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSEquipAdvanceReq equipAdvanceReq
  {
    get { return _equipAdvanceReq; }
    set { _equipAdvanceReq = value; }
  }

  /// <summary>
  /// Tag 336, key 2690.
  /// </summary>
  private CSEquipPromotionReq _equipPromotionReq = default(CSEquipPromotionReq);
  [global::ProtoBuf.ProtoMember(336, IsRequired = false, Name=@"equipPromotionReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEquipPromotionReq equipPromotionReq
  {
    get { return _equipPromotionReq; }
    set { _equipPromotionReq = value; }
  }
  
  /// <summary>
  /// Tag 397, key 3178.
  /// </summary>
  private CSEquipRefineReq _equipRefineReq = default(CSEquipRefineReq);
  [global::ProtoBuf.ProtoMember(397, IsRequired = false, Name=@"equipRefineReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEquipRefineReq equipRefineReq
  {
    get { return _equipRefineReq; }
    set { _equipRefineReq = value; }
  }

  /// <summary>
  /// A reference type. Tag 10001 is past 2047, so its key needs three bytes: (10001 &lt;&lt; 3) | 2
  /// = 80010, encoded as 0x8A 0xF1 0x04. An empty instance here costs four bytes.
  /// </summary>
  private CSPVPChanllengeReq _PVPChanllengeReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(10001, IsRequired = false, Name=@"PVPChanllengeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSPVPChanllengeReq PVPChanllengeReq
  {
    get { return _PVPChanllengeReq; }
    set { _PVPChanllengeReq = value; }
  }

  /// <summary>
  /// Tag 10003, key 80026, encoded as 0x9A 0xF1 0x04. Tag 10002 is not declared, so a peer sending
  /// it would have the field kept in the extension store.
  /// </summary>
  private CSPVPChanllengeReply _PVPChanllengeReply = default(CSPVPChanllengeReply);
  [global::ProtoBuf.ProtoMember(10003, IsRequired = false, Name=@"PVPChanllengeReply", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPVPChanllengeReply PVPChanllengeReply
  {
    get { return _PVPChanllengeReply; }
    set { _PVPChanllengeReply = value; }
  }

  /// <summary>
  /// The chanllenge-prefixed members use tags 11001 to 11010, except 11004. Tag 11001 gives key
  /// 88010, encoded as 0xCA 0xAF 0x05.
  /// </summary>
  private CSChanllengeMove _chanllengeMove = default(CSChanllengeMove);
  [global::ProtoBuf.ProtoMember(11001, IsRequired = false, Name=@"chanllengeMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChanllengeMove chanllengeMove
  {
    get { return _chanllengeMove; }
    set { _chanllengeMove = value; }
  }

  /// <summary>
  /// Tag 11002, key 88018, three bytes.
  /// </summary>
  private CSChanllengeInput _chanllengeInput = default(CSChanllengeInput);
  [global::ProtoBuf.ProtoMember(11002, IsRequired = false, Name=@"chanllengeInput", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChanllengeInput chanllengeInput
  {
    get { return _chanllengeInput; }
    set { _chanllengeInput = value; }
  }

  /// <summary>
  /// Tag 11003, key 88026.
  /// </summary>
  private CSChanllengeBuff _chanllengeBuff = default(CSChanllengeBuff);
  [global::ProtoBuf.ProtoMember(11003, IsRequired = false, Name=@"chanllengeBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChanllengeBuff chanllengeBuff
  {
    get { return _chanllengeBuff; }
    set { _chanllengeBuff = value; }
  }

  /// <summary>
  /// A reference type under tag 11005, key 88042.
  /// </summary>
  private CSChanllengeReady _chanllengeReady = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(11005, IsRequired = false, Name=@"chanllengeReady", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSChanllengeReady chanllengeReady
  {
    get { return _chanllengeReady; }
    set { _chanllengeReady = value; }
  }

  /// <summary>
  /// Tag 11006, key 88050.
  /// </summary>
  private CSChanllengeBuffChangedAttr _chanllengeBuffChangedAttr = default(CSChanllengeBuffChangedAttr);
  [global::ProtoBuf.ProtoMember(11006, IsRequired = false, Name=@"chanllengeBuffChangedAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChanllengeBuffChangedAttr chanllengeBuffChangedAttr
  {
    get { return _chanllengeBuffChangedAttr; }
    set { _chanllengeBuffChangedAttr = value; }
  }

  /// <summary>
  /// Tag 11007, key 88058.
  /// </summary>
  private CSChanllengeNormalAttackDamage _chanllengeNormalAttackDamage = default(CSChanllengeNormalAttackDamage);
  [global::ProtoBuf.ProtoMember(11007, IsRequired = false, Name=@"chanllengeNormalAttackDamage", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChanllengeNormalAttackDamage chanllengeNormalAttackDamage
  {
    get { return _chanllengeNormalAttackDamage; }
    set { _chanllengeNormalAttackDamage = value; }
  }

  /// <summary>
  /// A reference type under tag 11008, key 88066.
  /// </summary>
  private CSChanllengeUseItem _chanllengeUseItem = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(11008, IsRequired = false, Name=@"chanllengeUseItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSChanllengeUseItem chanllengeUseItem
  {
    get { return _chanllengeUseItem; }
    set { _chanllengeUseItem = value; }
  }

  /// <summary>
  /// Tag 11009, key 88074.
  /// </summary>
  private CSChanllengeChangePet _chanllengeChangePet = default(CSChanllengeChangePet);
  [global::ProtoBuf.ProtoMember(11009, IsRequired = false, Name=@"chanllengeChangePet", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChanllengeChangePet chanllengeChangePet
  {
    get { return _chanllengeChangePet; }
    set { _chanllengeChangePet = value; }
  }

  /// <summary>
  /// Tag 11010, key 88082.
  /// </summary>
  private CSChanllengePetNormalAttackDamage _chanllengePetNormalAttackDamage = default(CSChanllengePetNormalAttackDamage);
  [global::ProtoBuf.ProtoMember(11010, IsRequired = false, Name=@"chanllengePetNormalAttackDamage", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSChanllengePetNormalAttackDamage chanllengePetNormalAttackDamage
  {
    get { return _chanllengePetNormalAttackDamage; }
    set { _chanllengePetNormalAttackDamage = value; }
  }

  /// <summary>
  /// Tag 12001 is the highest number in this class, with key 96010 encoded as 0x8A 0xEE 0x05. The
  /// protobuf format reserves 19000 to 19999 and caps field numbers at 536870911, so new members
  /// must stay clear of that range.
  /// </summary>
  private CSLadder1BuymultipleReq _ladder1BuymultipleReq = default(CSLadder1BuymultipleReq);
  [global::ProtoBuf.ProtoMember(12001, IsRequired = false, Name=@"ladder1BuymultipleReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSLadder1BuymultipleReq ladder1BuymultipleReq
  {
    get { return _ladder1BuymultipleReq; }
    set { _ladder1BuymultipleReq = value; }
  }

  /// <summary>
  /// A reference type under tag 230, key 1842.
  /// </summary>
  private CSRoleAtkCheckReq _roleAtkcheckReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(230, IsRequired = false, Name=@"roleAtkcheckReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSRoleAtkCheckReq roleAtkcheckReq
  {
    get { return _roleAtkcheckReq; }
    set { _roleAtkcheckReq = value; }
  }
  
  /// <summary>
  /// Tags 261 and 262 pair up here, with keys 2090 and 2098.
  /// </summary>
  private CSWorshipInfo _worshipInfo = default(CSWorshipInfo);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(261, IsRequired = false, Name=@"worshipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSWorshipInfo worshipInfo
  {
    get { return _worshipInfo; }
    set { _worshipInfo = value; }
  }

  /// <summary>
  /// Tag 262, key 2098.
  /// </summary>
  private CSWorshipWorship _worshipWorship = default(CSWorshipWorship);
  [global::ProtoBuf.ProtoMember(262, IsRequired = false, Name=@"worshipWorship", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSWorshipWorship worshipWorship
  {
    get { return _worshipWorship; }
    set { _worshipWorship = value; }
  }

  /// <summary>
  /// Tag 234, key 1874.
  /// </summary>
  private CSpackOpenReq _packOpenReq = default(CSpackOpenReq);
  [global::ProtoBuf.ProtoMember(234, IsRequired = false, Name=@"packOpenReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSpackOpenReq packOpenReq
  {
    get { return _packOpenReq; }
    set { _packOpenReq = value; }
  }

  /// <summary>
  /// The battle-prefixed members use tags 242, 243, 245, 246, 256, 257 and 259; tag 242 gives key
  /// 1938.
  /// </summary>
  private CSBattleInviteFriend _battleInviteFriend = default(CSBattleInviteFriend);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(242, IsRequired = false, Name=@"battleInviteFriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSBattleInviteFriend battleInviteFriend
  {
    get { return _battleInviteFriend; }
    set { _battleInviteFriend = value; }
  }

  /// <summary>
  /// Tag 245, key 1962.
  /// </summary>
  private CSBattleInviteWorld _battleInviteWorld = default(CSBattleInviteWorld);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(245, IsRequired = false, Name=@"battleInviteWorld", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSBattleInviteWorld battleInviteWorld
  {
    get { return _battleInviteWorld; }
    set { _battleInviteWorld = value; }
  }

  /// <summary>
  /// Tag 243, key 1946.
  /// </summary>
  private CSBattleRoomJoin _battleRoomJoin = default(CSBattleRoomJoin);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(243, IsRequired = false, Name=@"battleRoomJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSBattleRoomJoin battleRoomJoin
  {
    get { return _battleRoomJoin; }
    set { _battleRoomJoin = value; }
  }

  /// <summary>
  /// Tag 256, key 2050, encoded as 0x82 0x10.
  /// </summary>
  private CSBattleRoomReady _battleRoomReady = default(CSBattleRoomReady);
  [global::ProtoBuf.ProtoMember(256, IsRequired = false, Name=@"battleRoomReady", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSBattleRoomReady battleRoomReady
  {
    get { return _battleRoomReady; }
    set { _battleRoomReady = value; }
  }

  /// <summary>
  /// Tag 246, key 1970.
  /// </summary>
  private CSBattleRoomTick _battleRoomTick = default(CSBattleRoomTick);
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(246, IsRequired = false, Name=@"battleRoomTick", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSBattleRoomTick battleRoomTick
  {
    get { return _battleRoomTick; }
    set { _battleRoomTick = value; }
  }

  /// <summary>
  /// A reference type under tag 257, key 2058.
  /// </summary>
  private CSBattleRelive _battleRelive = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(257, IsRequired = false, Name=@"battleRelive", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSBattleRelive battleRelive
  {
    get { return _battleRelive; }
    set { _battleRelive = value; }
  }

  /// <summary>
  /// A reference type under tag 259, key 2074.
  /// </summary>
  private CSBattleSetStatus _battleSetStatus = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(259, IsRequired = false, Name=@"battleSetStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSBattleSetStatus battleSetStatus
  {
    get { return _battleSetStatus; }
    set { _battleSetStatus = value; }
  }
  
  /// <summary>
  /// Tag 248, key 1986.
  /// </summary>
  private CSSvipCode _svipcodereq = default(CSSvipCode);
  [global::ProtoBuf.ProtoMember(248, IsRequired = false, Name=@"svipcodereq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSSvipCode svipcodereq
  {
    get { return _svipcodereq; }
    set { _svipcodereq = value; }
  }

  /// <summary>
  /// Tag 255, key 2042.
  /// </summary>
  private CSCheckSvipCode _checksvipcode = default(CSCheckSvipCode);
  [global::ProtoBuf.ProtoMember(255, IsRequired = false, Name=@"checksvipcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCheckSvipCode checksvipcode
  {
    get { return _checksvipcode; }
    set { _checksvipcode = value; }
  }

  /// <summary>
  /// The fuwen-prefixed members use tags 252, 253, 254, 268, 286, 319 and 320; tag 252 gives key
  /// 2018.
  /// </summary>
  private CSfuwenEquipUpReq _fuwenEquipUpReq = default(CSfuwenEquipUpReq);
  [global::ProtoBuf.ProtoMember(252, IsRequired = false, Name=@"fuwenEquipUpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSfuwenEquipUpReq fuwenEquipUpReq
  {
    get { return _fuwenEquipUpReq; }
    set { _fuwenEquipUpReq = value; }
  }

  /// <summary>
  /// Tag 253, key 2026.
  /// </summary>
  private CSfuwenEquipDownReq _fuwenEquipDownReq = default(CSfuwenEquipDownReq);
  [global::ProtoBuf.ProtoMember(253, IsRequired = false, Name=@"fuwenEquipDownReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSfuwenEquipDownReq fuwenEquipDownReq
  {
    get { return _fuwenEquipDownReq; }
    set { _fuwenEquipDownReq = value; }
  }

  /// <summary>
  /// Tag 254, key 2034.
  /// </summary>
  private CSfuwenStrengthReq _fuwenStrengthReq = default(CSfuwenStrengthReq);
  [global::ProtoBuf.ProtoMember(254, IsRequired = false, Name=@"fuwenStrengthReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSfuwenStrengthReq fuwenStrengthReq
  {
    get { return _fuwenStrengthReq; }
    set { _fuwenStrengthReq = value; }
  }

  /// <summary>
  /// Tag 268, key 2146.
  /// </summary>
  private CSfuwenAscOrderEquReq _fuwenAscOrderEquReq = default(CSfuwenAscOrderEquReq);
  [global::ProtoBuf.ProtoMember(268, IsRequired = false, Name=@"fuwenAscOrderEquReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSfuwenAscOrderEquReq fuwenAscOrderEquReq
  {
    get { return _fuwenAscOrderEquReq; }
    set { _fuwenAscOrderEquReq = value; }
  }

  /// <summary>
  /// Tag 286, key 2290.
  /// </summary>
  private CSfuwenAscOrderUnEquReq _fuwenAscOrderUnEquReq = default(CSfuwenAscOrderUnEquReq);
  [global::ProtoBuf.ProtoMember(286, IsRequired = false, Name=@"fuwenAscOrderUnEquReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSfuwenAscOrderUnEquReq fuwenAscOrderUnEquReq
  {
    get { return _fuwenAscOrderUnEquReq; }
    set { _fuwenAscOrderUnEquReq = value; }
  }

  /// <summary>
  /// Tag 319, key 2554.
  /// </summary>
  private CSFuwenComposeEquipReq _fuwenComposeEquip = default(CSFuwenComposeEquipReq);
  [global::ProtoBuf.ProtoMember(319, IsRequired = false, Name=@"fuwenComposeEquip", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSFuwenComposeEquipReq fuwenComposeEquip
  {
    get { return _fuwenComposeEquip; }
    set { _fuwenComposeEquip = value; }
  }

  /// <summary>
  /// Tag 320, key 2562.
  /// </summary>
  private CSFuwenComposeUnequipReq _fuwenComposeUnequip = default(CSFuwenComposeUnequipReq);
  [global::ProtoBuf.ProtoMember(320, IsRequired = false, Name=@"fuwenComposeUnequip", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSFuwenComposeUnequipReq fuwenComposeUnequip
  {
    get { return _fuwenComposeUnequip; }
    set { _fuwenComposeUnequip = value; }
  }
  
  /// <summary>
  /// The title-prefixed members use tags 260, 287 and 289; tag 260 gives key 2082.
  /// </summary>
  private CSTitleActiveReq _titleActiveReq = default(CSTitleActiveReq);
  [global::ProtoBuf.ProtoMember(260, IsRequired = false, Name=@"titleActiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTitleActiveReq titleActiveReq
  {
    get { return _titleActiveReq; }
    set { _titleActiveReq = value; }
  }

  /// <summary>
  /// Tag 287, key 2298.
  /// </summary>
  private CSTitleSetReq _titleSetReq = default(CSTitleSetReq);
  [global::ProtoBuf.ProtoMember(287, IsRequired = false, Name=@"titleSetReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTitleSetReq titleSetReq
  {
    get { return _titleSetReq; }
    set { _titleSetReq = value; }
  }

  /// <summary>
  /// Tag 289, key 2314. Tag 288 is not declared.
  /// </summary>
  private CSTitleHideReq _titleHideReq = default(CSTitleHideReq);
  [global::ProtoBuf.ProtoMember(289, IsRequired = false, Name=@"titleHideReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTitleHideReq titleHideReq
  {
    get { return _titleHideReq; }
    set { _titleHideReq = value; }
  }

  /// <summary>
  /// The guild boss members use tags 290, 291 and 294; tag 290 gives key 2322.
  /// </summary>
  private CSGuildBossGroup _guildBossGroup = default(CSGuildBossGroup);
  [global::ProtoBuf.ProtoMember(290, IsRequired = false, Name=@"guildBossGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildBossGroup guildBossGroup
  {
    get { return _guildBossGroup; }
    set { _guildBossGroup = value; }
  }

  /// <summary>
  /// Tag 291, key 2330.
  /// </summary>
  private CSGuildBossSelect _guildBossSelect = default(CSGuildBossSelect);
  [global::ProtoBuf.ProtoMember(291, IsRequired = false, Name=@"guildBossSelect", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildBossSelect guildBossSelect
  {
    get { return _guildBossSelect; }
    set { _guildBossSelect = value; }
  }

  /// <summary>
  /// Tag 294, key 2354.
  /// </summary>
  private CSGuildBossClearDead _guildBossClearDead = default(CSGuildBossClearDead);
  [global::ProtoBuf.ProtoMember(294, IsRequired = false, Name=@"guildBossClearDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGuildBossClearDead guildBossClearDead
  {
    get { return _guildBossClearDead; }
    set { _guildBossClearDead = value; }
  }
  
  /// <summary>
  /// The PVE members use tags 279, 281 and 282; tag 279 gives key 2234.
  /// </summary>
  private CSPVEHarm _PVEHarm = default(CSPVEHarm);
  [global::ProtoBuf.ProtoMember(279, IsRequired = false, Name=@"PVEHarm", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPVEHarm PVEHarm
  {
    get { return _PVEHarm; }
    set { _PVEHarm = value; }
  }

  /// <summary>
  /// Tag 281, key 2250.
  /// </summary>
  private CSPVEEnter _PVEEnter = default(CSPVEEnter);
  [global::ProtoBuf.ProtoMember(281, IsRequired = false, Name=@"PVEEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPVEEnter PVEEnter
  {
    get { return _PVEEnter; }
    set { _PVEEnter = value; }
  }

  /// <summary>
  /// Tag 282, key 2258.
  /// </summary>
  private CSPVESkillMove _PVESkillMove = default(CSPVESkillMove);
  [global::ProtoBuf.ProtoMember(282, IsRequired = false, Name=@"PVESkillMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPVESkillMove PVESkillMove
  {
    get { return _PVESkillMove; }
    set { _PVESkillMove = value; }
  }

  /// <summary>
  /// A reference type. The area-prefixed members start with tag 275, key 2202, and range up to 393.
  /// </summary>
  private CSAreaAddr _areaAddr = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(275, IsRequired = false, Name=@"areaAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSAreaAddr areaAddr
  {
    get { return _areaAddr; }
    set { _areaAddr = value; }
  }
  
  /// <summary>
  /// A reference type under tag 301, key 2410.
  /// </summary>
  private CSAreaUpdateFight _areaUpdateFight = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(301, IsRequired = false, Name=@"areaUpdateFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSAreaUpdateFight areaUpdateFight
  {
    get { return _areaUpdateFight; }
    set { _areaUpdateFight = value; }
  }
  
  /// <summary>
  /// Tag 332, key 2658.
  /// </summary>
  private CSAreaSetTarget _areaSetTarget = default(CSAreaSetTarget);
  [global::ProtoBuf.ProtoMember(332, IsRequired = false, Name=@"areaSetTarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAreaSetTarget areaSetTarget
  {
    get { return _areaSetTarget; }
    set { _areaSetTarget = value; }
  }

  /// <summary>
  /// Tag 276, key 2210.
  /// </summary>
  private CSAreaEnter _areaEnter = default(CSAreaEnter);
  [global::ProtoBuf.ProtoMember(276, IsRequired = false, Name=@"areaEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAreaEnter areaEnter
  {
    get { return _areaEnter; }
    set { _areaEnter = value; }
  }
  
  /// <summary>
  /// Tag 333, key 2666.
  /// </summary>
  private CSAreaStatus _areaStatus = default(CSAreaStatus);
  [global::ProtoBuf.ProtoMember(333, IsRequired = false, Name=@"areaStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAreaStatus areaStatus
  {
    get { return _areaStatus; }
    set { _areaStatus = value; }
  }

  /// <summary>
  /// Tag 334, key 2674.
  /// </summary>
  private CSAreaReconnect _areaReconnect = default(CSAreaReconnect);
  [global::ProtoBuf.ProtoMember(334, IsRequired = false, Name=@"areaReconnect", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAreaReconnect areaReconnect
  {
    get { return _areaReconnect; }
    set { _areaReconnect = value; }
  }

  /// <summary>
  /// A reference type under tag 342, key 2738.
  /// </summary>
  private CSKingStatueDamage _kingStatueDamage = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(342, IsRequired = false, Name=@"kingStatueDamage", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSKingStatueDamage kingStatueDamage
  {
    get { return _kingStatueDamage; }
    set { _kingStatueDamage = value; }
  }
  
  /// <summary>
  /// Tag 371, key 2970.
  /// </summary>
  private CSAreaBossAddDamage _areaBossAddDamage = default(CSAreaBossAddDamage);
  [global::ProtoBuf.ProtoMember(371, IsRequired = false, Name=@"areaBossAddDamage", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAreaBossAddDamage areaBossAddDamage
  {
    get { return _areaBossAddDamage; }
    set { _areaBossAddDamage = value; }
  }
  
  /// <summary>
  /// Tag 386, key 3090.
  /// </summary>
  private CSAreaTeamPworldTrigger _areaTeamPworldTrigger = default(CSAreaTeamPworldTrigger);
  [global::ProtoBuf.ProtoMember(386, IsRequired = false, Name=@"areaTeamPworldTrigger", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAreaTeamPworldTrigger areaTeamPworldTrigger
  {
    get { return _areaTeamPworldTrigger; }
    set { _areaTeamPworldTrigger = value; }
  }

  /// <summary>
  /// Tag 393, key 3146.
  /// </summary>
  private CSAreaTeamPworldProgress _areaTeamPworldProgress = default(CSAreaTeamPworldProgress);
  [global::ProtoBuf.ProtoMember(393, IsRequired = false, Name=@"areaTeamPworldProgress", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAreaTeamPworldProgress areaTeamPworldProgress
  {
    get { return _areaTeamPworldProgress; }
    set { _areaTeamPworldProgress = value; }
  }

  /// <summary>
  /// The country-prefixed members start here at tag 296, key 2370, and range up to 400.
  /// </summary>
  private CSCountryPickSalary _pickCountrySalary = default(CSCountryPickSalary);
  [global::ProtoBuf.ProtoMember(296, IsRequired = false, Name=@"pickCountrySalary", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCountryPickSalary pickCountrySalary
  {
    get { return _pickCountrySalary; }
    set { _pickCountrySalary = value; }
  }

  /// <summary>
  /// Tag 297, key 2378.
  /// </summary>
  private CSCountryAppoint _appointCountryJob = default(CSCountryAppoint);
  [global::ProtoBuf.ProtoMember(297, IsRequired = false, Name=@"appointCountryJob", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCountryAppoint appointCountryJob
  {
    get { return _appointCountryJob; }
    set { _appointCountryJob = value; }
  }

  /// <summary>
  /// Tag 298, key 2386.
  /// </summary>
  private CSCountryDonate _countryDonate = default(CSCountryDonate);
  [global::ProtoBuf.ProtoMember(298, IsRequired = false, Name=@"countryDonate", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCountryDonate countryDonate
  {
    get { return _countryDonate; }
    set { _countryDonate = value; }
  }

  /// <summary>
  /// Tag 299, key 2394.
  /// </summary>
  private CSCountryChangeNotice _countryChangeNotice = default(CSCountryChangeNotice);
  [global::ProtoBuf.ProtoMember(299, IsRequired = false, Name=@"countryChangeNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCountryChangeNotice countryChangeNotice
  {
    get { return _countryChangeNotice; }
    set { _countryChangeNotice = value; }
  }

  /// <summary>
  /// Its type, CountryCommander, lacks the CS prefix most member types carry. It is encoded the
  /// same way, under tag 300 with key 2402.
  /// </summary>
  private CountryCommander _countrySetCommander = default(CountryCommander);
  [global::ProtoBuf.ProtoMember(300, IsRequired = false, Name=@"countrySetCommander", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CountryCommander countrySetCommander
  {
    get { return _countrySetCommander; }
    set { _countrySetCommander = value; }
  }

  /// <summary>
  /// A reference type under tag 303, key 2426.
  /// </summary>
  private CSCountrySendMail _countrySendMail = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(303, IsRequired = false, Name=@"countrySendMail", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCountrySendMail countrySendMail
  {
    get { return _countrySendMail; }
    set { _countrySendMail = value; }
  }

  /// <summary>
  /// Tag 304, key 2434.
  /// </summary>
  private CSCountryUpgradeTechnology _countryUpgradeTechnology = default(CSCountryUpgradeTechnology);
  [global::ProtoBuf.ProtoMember(304, IsRequired = false, Name=@"countryUpgradeTechnology", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCountryUpgradeTechnology countryUpgradeTechnology
  {
    get { return _countryUpgradeTechnology; }
    set { _countryUpgradeTechnology = value; }
  }

  /// <summary>
  /// Tag 305, key 2442.
  /// </summary>
  private CSCountryImmigrate _countryImmigrate = default(CSCountryImmigrate);
  [global::ProtoBuf.ProtoMember(305, IsRequired = false, Name=@"countryImmigrate", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCountryImmigrate countryImmigrate
  {
    get { return _countryImmigrate; }
    set { _countryImmigrate = value; }
  }

  /// <summary>
  /// A reference type under tag 306, key 2450.
  /// </summary>
  private CSCountryUpgradePeerage _countryUpgradePeerage = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(306, IsRequired = false, Name=@"countryUpgradePeerage", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCountryUpgradePeerage countryUpgradePeerage
  {
    get { return _countryUpgradePeerage; }
    set { _countryUpgradePeerage = value; }
  }

  /// <summary>
  /// A reference type under tag 328, key 2626.
  /// </summary>
  private CSCountryView _countryView = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(328, IsRequired = false, Name=@"countryView", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCountryView countryView
  {
    get { return _countryView; }
    set { _countryView = value; }
  }

  /// <summary>
  /// A reference type under tag 338, key 2706.
  /// </summary>
  private CSCountryJobInfo _countryJobInfo = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(338, IsRequired = false, Name=@"countryJobInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCountryJobInfo countryJobInfo
  {
    get { return _countryJobInfo; }
    set { _countryJobInfo = value; }
  }

  /// <summary>
  /// A reference type under tag 351, key 2810.
  /// </summary>
  private CSCountryTreasuryReward _countryTreasuryReward = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(351, IsRequired = false, Name=@"countryTreasuryReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCountryTreasuryReward countryTreasuryReward
  {
    get { return _countryTreasuryReward; }
    set { _countryTreasuryReward = value; }
  }

  /// <summary>
  /// Tag 352, key 2818.
  /// </summary>
  private CSCountryTreasuryLogInfo _countryTreasuryLogInfo = default(CSCountryTreasuryLogInfo);
  [global::ProtoBuf.ProtoMember(352, IsRequired = false, Name=@"countryTreasuryLogInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCountryTreasuryLogInfo countryTreasuryLogInfo
  {
    get { return _countryTreasuryLogInfo; }
    set { _countryTreasuryLogInfo = value; }
  }
  
  /// <summary>
  /// A reference type. Tags 360, 361 and 362 run consecutively; this one has key 2882.
  /// </summary>
  private CSCountryKingElectAddMoney _countryKingElectAddMoney = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(360, IsRequired = false, Name=@"countryKingElectAddMoney", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCountryKingElectAddMoney countryKingElectAddMoney
  {
    get { return _countryKingElectAddMoney; }
    set { _countryKingElectAddMoney = value; }
  }

  /// <summary>
  /// A reference type under tag 361, key 2890.
  /// </summary>
  private CSCountryKingELectVote _countryKingElectVote = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(361, IsRequired = false, Name=@"countryKingElectVote", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCountryKingELectVote countryKingElectVote
  {
    get { return _countryKingElectVote; }
    set { _countryKingElectVote = value; }
  }

  /// <summary>
  /// A reference type under tag 362, key 2898.
  /// </summary>
  private CSCountryKingELectSetNotice _countryKingElectVoteSetNotice = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(362, IsRequired = false, Name=@"countryKingElectVoteSetNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCountryKingELectSetNotice countryKingElectVoteSetNotice
  {
    get { return _countryKingElectVoteSetNotice; }
    set { _countryKingElectVoteSetNotice = value; }
  }
  
  /// <summary>
  /// Tag 399, key 3194.
  /// </summary>
  private CSCountryWorkshopComposeReq _countryWorkshopComposeReq = default(CSCountryWorkshopComposeReq);
  [global::ProtoBuf.ProtoMember(399, IsRequired = false, Name=@"countryWorkshopComposeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCountryWorkshopComposeReq countryWorkshopComposeReq
  {
    get { return _countryWorkshopComposeReq; }
    set { _countryWorkshopComposeReq = value; }
  }

  /// <summary>
  /// Tag 400, key 3202, encoded as 0x82 0x19. The property name and type name end differently; the
  /// peer matches on the number only.
  /// </summary>
  private CSCountryWorkshopInfoReq _countryWorkshopInfoRep = default(CSCountryWorkshopInfoReq);
  [global::ProtoBuf.ProtoMember(400, IsRequired = false, Name=@"countryWorkshopInfoRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCountryWorkshopInfoReq countryWorkshopInfoRep
  {
    get { return _countryWorkshopInfoRep; }
    set { _countryWorkshopInfoRep = value; }
  }

  /// <summary>
  /// A reference type under tag 302, key 2418.
  /// </summary>
  private CSCollectionReq _collectionReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(302, IsRequired = false, Name=@"collectionReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSCollectionReq collectionReq
  {
    get { return _collectionReq; }
    set { _collectionReq = value; }
  }

  /// <summary>
  /// Tag 308, key 2466.
  /// </summary>
  private CSRetrieveExpReq _retrieveExpReq = default(CSRetrieveExpReq);
  [global::ProtoBuf.ProtoMember(308, IsRequired = false, Name=@"retrieveExpReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSRetrieveExpReq retrieveExpReq
  {
    get { return _retrieveExpReq; }
    set { _retrieveExpReq = value; }
  }

  /// <summary>
  /// Tag 311, key 2490.
  /// </summary>
  private CSMallDiamondBuyReq _mallDiamondBuyReq = default(CSMallDiamondBuyReq);
  [global::ProtoBuf.ProtoMember(311, IsRequired = false, Name=@"mallDiamondBuyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSMallDiamondBuyReq mallDiamondBuyReq
  {
    get { return _mallDiamondBuyReq; }
    set { _mallDiamondBuyReq = value; }
  }

  /// <summary>
  /// Tag 316, key 2530.
  /// </summary>
  private CSActiveGetRewardReq _activeGetRewardReq = default(CSActiveGetRewardReq);
  [global::ProtoBuf.ProtoMember(316, IsRequired = false, Name=@"activeGetRewardReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSActiveGetRewardReq activeGetRewardReq
  {
    get { return _activeGetRewardReq; }
    set { _activeGetRewardReq = value; }
  }
  
  /// <summary>
  /// Tag 317, key 2538.
  /// </summary>
  private CSAreaRTmonsterFinishReq _areaRTmonsterFinishReq = default(CSAreaRTmonsterFinishReq);
  [global::ProtoBuf.ProtoMember(317, IsRequired = false, Name=@"areaRTmonsterFinishReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSAreaRTmonsterFinishReq areaRTmonsterFinishReq
  {
    get { return _areaRTmonsterFinishReq; }
    set { _areaRTmonsterFinishReq = value; }
  }

  /// <summary>
  /// Tags 321 and 322 pair up here, with keys 2570 and 2578.
  /// </summary>
  private CSCWarDeclare _cwarDeclare = default(CSCWarDeclare);
  [global::ProtoBuf.ProtoMember(321, IsRequired = false, Name=@"cwarDeclare", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCWarDeclare cwarDeclare
  {
    get { return _cwarDeclare; }
    set { _cwarDeclare = value; }
  }

  /// <summary>
  /// Tag 322, key 2578.
  /// </summary>
  private CSCWarAttackGuard _cwarAttackGuard = default(CSCWarAttackGuard);
  [global::ProtoBuf.ProtoMember(322, IsRequired = false, Name=@"cwarAttackGuard", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSCWarAttackGuard cwarAttackGuard
  {
    get { return _cwarAttackGuard; }
    set { _cwarAttackGuard = value; }
  }

  /// <summary>
  /// The escort-prefixed members take the run 324 to 327; tag 324 gives key 2594.
  /// </summary>
  private CSEscortAttack _escortAttack = default(CSEscortAttack);
  [global::ProtoBuf.ProtoMember(324, IsRequired = false, Name=@"escortAttack", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEscortAttack escortAttack
  {
    get { return _escortAttack; }
    set { _escortAttack = value; }
  }

  /// <summary>
  /// Tag 325, key 2602.
  /// </summary>
  private CSEscortRefreshQuality _escortRefreshQuality = default(CSEscortRefreshQuality);
  [global::ProtoBuf.ProtoMember(325, IsRequired = false, Name=@"escortRefreshQuality", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEscortRefreshQuality escortRefreshQuality
  {
    get { return _escortRefreshQuality; }
    set { _escortRefreshQuality = value; }
  }

  /// <summary>
  /// Tag 326, key 2610.
  /// </summary>
  private CSEscortProtectOpen _escortProtectOpen = default(CSEscortProtectOpen);
  [global::ProtoBuf.ProtoMember(326, IsRequired = false, Name=@"escortProtectOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEscortProtectOpen escortProtectOpen
  {
    get { return _escortProtectOpen; }
    set { _escortProtectOpen = value; }
  }

  /// <summary>
  /// Tag 327, key 2618.
  /// </summary>
  private CSEscortGiveSalary _escortGiveSalary = default(CSEscortGiveSalary);
  [global::ProtoBuf.ProtoMember(327, IsRequired = false, Name=@"escortGiveSalary", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSEscortGiveSalary escortGiveSalary
  {
    get { return _escortGiveSalary; }
    set { _escortGiveSalary = value; }
  }

  /// <summary>
  /// Tag 337, key 2698.
  /// </summary>
  private CSFindExpFind _findExpFind = default(CSFindExpFind);
  [global::ProtoBuf.ProtoMember(337, IsRequired = false, Name=@"findExpFind", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSFindExpFind findExpFind
  {
    get { return _findExpFind; }
    set { _findExpFind = value; }
  }

  /// <summary>
  /// A reference type. The voice-prefixed members use tags 340 and 344 to 350; tag 340 gives key
  /// 2722.
  /// </summary>
  private CSVoiceAnchorGift _voiceAnchorGift = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(340, IsRequired = false, Name=@"voiceAnchorGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSVoiceAnchorGift voiceAnchorGift
  {
    get { return _voiceAnchorGift; }
    set { _voiceAnchorGift = value; }
  }

  /// <summary>
  /// Tag 344, key 2754.
  /// </summary>
  private CSVoiceCommanderPositionChange _voiceCommanderPositionChange = default(CSVoiceCommanderPositionChange);
  [global::ProtoBuf.ProtoMember(344, IsRequired = false, Name=@"voiceCommanderPositionChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSVoiceCommanderPositionChange voiceCommanderPositionChange
  {
    get { return _voiceCommanderPositionChange; }
    set { _voiceCommanderPositionChange = value; }
  }

  /// <summary>
  /// Tag 345, key 2762.
  /// </summary>
  private CSVoiceCallRole _voiceCallRole = default(CSVoiceCallRole);
  [global::ProtoBuf.ProtoMember(345, IsRequired = false, Name=@"voiceCallRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSVoiceCallRole voiceCallRole
  {
    get { return _voiceCallRole; }
    set { _voiceCallRole = value; }
  }
  
  /// <summary>
  /// A reference type under tag 346, key 2770.
  /// </summary>
  private CSVoiceRequestToSpeak _voiceRequestToSpeak = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(346, IsRequired = false, Name=@"voiceRequestToSpeak", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSVoiceRequestToSpeak voiceRequestToSpeak
  {
    get { return _voiceRequestToSpeak; }
    set { _voiceRequestToSpeak = value; }
  }
  
  /// <summary>
  /// Tag 347, key 2778.
  /// </summary>
  private CSVoiceEnterChannel _voiceEnterChannel = default(CSVoiceEnterChannel);
  [global::ProtoBuf.ProtoMember(347, IsRequired = false, Name=@"voiceEnterChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSVoiceEnterChannel voiceEnterChannel
  {
    get { return _voiceEnterChannel; }
    set { _voiceEnterChannel = value; }
  }

  /// <summary>
  /// Tag 348, key 2786.
  /// </summary>
  private CSVoiceChangeSpeakMode _voiceChangeSpeakMode = default(CSVoiceChangeSpeakMode);
  [global::ProtoBuf.ProtoMember(348, IsRequired = false, Name=@"voiceChangeSpeakMode", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSVoiceChangeSpeakMode voiceChangeSpeakMode
  {
    get { return _voiceChangeSpeakMode; }
    set { _voiceChangeSpeakMode = value; }
  }
  
  /// <summary>
  /// Tag 349, key 2794.
  /// </summary>
  private CSVoiceEndSpeak _voiceEndSpeak = default(CSVoiceEndSpeak);
  [global::ProtoBuf.ProtoMember(349, IsRequired = false, Name=@"voiceEndSpeak", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSVoiceEndSpeak voiceEndSpeak
  {
    get { return _voiceEndSpeak; }
    set { _voiceEndSpeak = value; }
  }

  /// <summary>
  /// Tag 350, key 2802.
  /// </summary>
  private CSVoiceCallRoleCD _voiceCallRoleCD = default(CSVoiceCallRoleCD);
  [global::ProtoBuf.ProtoMember(350, IsRequired = false, Name=@"voiceCallRoleCD", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSVoiceCallRoleCD voiceCallRoleCD
  {
    get { return _voiceCallRoleCD; }
    set { _voiceCallRoleCD = value; }
  }

  /// <summary>
  /// A reference type under tag 355, key 2842.
  /// </summary>
  private CSMountUpDownReq _mountUpDownReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(355, IsRequired = false, Name=@"mountUpDownReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSMountUpDownReq mountUpDownReq
  {
    get { return _mountUpDownReq; }
    set { _mountUpDownReq = value; }
  }

  /// <summary>
  /// A reference type. The mequip-prefixed members use 356 to 359, 363, 372 and 377; tag 356 gives
  /// key 2850.
  /// </summary>
  private CSMEquipUpDownReq _mequipUpDownReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(356, IsRequired = false, Name=@"mequipUpDownReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSMEquipUpDownReq mequipUpDownReq
  {
    get { return _mequipUpDownReq; }
    set { _mequipUpDownReq = value; }
  }

  /// <summary>
  /// Tag 357, key 2858.
  /// </summary>
  private CSMEquipAwakeUpgradeReq _mequipAwakeUpgradeReq = default(CSMEquipAwakeUpgradeReq);
  [global::ProtoBuf.ProtoMember(357, IsRequired = false, Name=@"mequipAwakeUpgradeReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSMEquipAwakeUpgradeReq mequipAwakeUpgradeReq
  {
    get { return _mequipAwakeUpgradeReq; }
    set { _mequipAwakeUpgradeReq = value; }
  }
  
  /// <summary>
  /// Tag 358, key 2866.
  /// </summary>
  private CSMEquipQuenchingReq _mequipQuenchingReq = default(CSMEquipQuenchingReq);
  [global::ProtoBuf.ProtoMember(358, IsRequired = false, Name=@"mequipQuenchingReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSMEquipQuenchingReq mequipQuenchingReq
  {
    get { return _mequipQuenchingReq; }
    set { _mequipQuenchingReq = value; }
  }

  /// <summary>
  /// Tag 359, key 2874.
  /// </summary>
  private CSMEquipQuenchingAfterReq _mequipQuenchingAfterReq = default(CSMEquipQuenchingAfterReq);
  [global::ProtoBuf.ProtoMember(359, IsRequired = false, Name=@"mequipQuenchingAfterReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSMEquipQuenchingAfterReq mequipQuenchingAfterReq
  {
    get { return _mequipQuenchingAfterReq; }
    set { _mequipQuenchingAfterReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 363, key 2906.
  /// </summary>
  private CSGetMEquipInfoReq _getMEquipInfoReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(363, IsRequired = false, Name=@"getMEquipInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSGetMEquipInfoReq getMEquipInfoReq
  {
    get { return _getMEquipInfoReq; }
    set { _getMEquipInfoReq = value; }
  }
  
  /// <summary>
  /// Tag 372, key 2978.
  /// </summary>
  private CSNewMequipSellReq _newMequipSellReq = default(CSNewMequipSellReq);
  [global::ProtoBuf.ProtoMember(372, IsRequired = false, Name=@"newMequipSellReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSNewMequipSellReq newMequipSellReq
  {
    get { return _newMequipSellReq; }
    set { _newMequipSellReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 377, key 3018.
  /// </summary>
  private CSMEquipResloveReq _mequipResloveReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(377, IsRequired = false, Name=@"mequipResloveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSMEquipResloveReq mequipResloveReq
  {
    get { return _mequipResloveReq; }
    set { _mequipResloveReq = value; }
  }

  /// <summary>
  /// The team-prefixed members use tags 367 to 369, 380 to 383 and 394; tag 367 gives key 2938.
  /// </summary>
  private CSTeamDetailInfo _teamDetailInfo = default(CSTeamDetailInfo);
  [global::ProtoBuf.ProtoMember(367, IsRequired = false, Name=@"teamDetailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTeamDetailInfo teamDetailInfo
  {
    get { return _teamDetailInfo; }
    set { _teamDetailInfo = value; }
  }

  /// <summary>
  /// Tag 368, key 2946.
  /// </summary>
  private CSTeamSampleInfo _teamSampleInfo = default(CSTeamSampleInfo);
  [global::ProtoBuf.ProtoMember(368, IsRequired = false, Name=@"teamSampleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTeamSampleInfo teamSampleInfo
  {
    get { return _teamSampleInfo; }
    set { _teamSampleInfo = value; }
  }

  /// <summary>
  /// A reference type under tag 369, key 2954.
  /// </summary>
  private CSTeamManageReq _teamManageReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(369, IsRequired = false, Name=@"teamManageReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTeamManageReq teamManageReq
  {
    get { return _teamManageReq; }
    set { _teamManageReq = value; }
  }

  /// <summary>
  /// Tag 370, key 2962.
  /// </summary>
  private CSNearRoleInfo _nearRoleInfo = default(CSNearRoleInfo);
  [global::ProtoBuf.ProtoMember(370, IsRequired = false, Name=@"nearRoleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSNearRoleInfo nearRoleInfo
  {
    get { return _nearRoleInfo; }
    set { _nearRoleInfo = value; }
  }

  /// <summary>
  /// Tag 380, key 3042.
  /// </summary>
  private CSTeamPworldStartReq _teamPworldStartReq = default(CSTeamPworldStartReq);
  [global::ProtoBuf.ProtoMember(380, IsRequired = false, Name=@"teamPworldStartReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTeamPworldStartReq teamPworldStartReq
  {
    get { return _teamPworldStartReq; }
    set { _teamPworldStartReq = value; }
  }

  /// <summary>
  /// A reference type under tag 381, key 3050.
  /// </summary>
  private CSTeamPworldAskReactReq _teamPworldAskReactReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(381, IsRequired = false, Name=@"teamPworldAskReactReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTeamPworldAskReactReq teamPworldAskReactReq
  {
    get { return _teamPworldAskReactReq; }
    set { _teamPworldAskReactReq = value; }
  }

  /// <summary>
  /// A reference type under tag 382, key 3058.
  /// </summary>
  private CSTeamPworldStartAskReq _teamPworldStartAskReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(382, IsRequired = false, Name=@"teamPworldStartAskReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTeamPworldStartAskReq teamPworldStartAskReq
  {
    get { return _teamPworldStartAskReq; }
    set { _teamPworldStartAskReq = value; }
  }

  /// <summary>
  /// A reference type under tag 383, key 3066.
  /// </summary>
  private CSTeamPworldAskInfoReq _teamPworldAskInfoReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(383, IsRequired = false, Name=@"teamPworldAskInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTeamPworldAskInfoReq teamPworldAskInfoReq
  {
    get { return _teamPworldAskInfoReq; }
    set { _teamPworldAskInfoReq = value; }
  }

  /// <summary>
  /// Tag 394, key 3154.
  /// </summary>
  private CSTeamAutoMatchingReq _teamAutoMatchingReq = default(CSTeamAutoMatchingReq);
  [global::ProtoBuf.ProtoMember(394, IsRequired = false, Name=@"teamAutoMatchingReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSTeamAutoMatchingReq teamAutoMatchingReq
  {
    get { return _teamAutoMatchingReq; }
    set { _teamAutoMatchingReq = value; }
  }
  
  /// <summary>
  /// A reference type under tag 390, key 3122.
  /// </summary>
  private CSAppraisalDoReq _appraisalDoReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(390, IsRequired = false, Name=@"appraisalDoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSAppraisalDoReq appraisalDoReq
  {
    get { return _appraisalDoReq; }
    set { _appraisalDoReq = value; }
  }

  /// <summary>
  /// Tags 391 and 392 pair up here, with keys 3130 and 3138.
  /// </summary>
  private CSDigTreasureReq _digTreasureReq = default(CSDigTreasureReq);
  [global::ProtoBuf.ProtoMember(391, IsRequired = false, Name=@"digTreasureReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSDigTreasureReq digTreasureReq
  {
    get { return _digTreasureReq; }
    set { _digTreasureReq = value; }
  }

  /// <summary>
  /// Tag 392, key 3138.
  /// </summary>
  private CSGetTreasureMapInfoReq _getTreasureMapInfoReq = default(CSGetTreasureMapInfoReq);
  [global::ProtoBuf.ProtoMember(392, IsRequired = false, Name=@"getTreasureMapInfoReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSGetTreasureMapInfoReq getTreasureMapInfoReq
  {
    get { return _getTreasureMapInfoReq; }
    set { _getTreasureMapInfoReq = value; }
  }
  
  /// <summary>
  /// A reference type. Tag 3001 is past 2047, so its key takes three bytes: (3001 &lt;&lt; 3) | 2 =
  /// 24010, encoded as 0xCA 0xBB 0x01.
  /// </summary>
  private CSTaskWuxingPraiseReq _taskWuxingPraiseReq = null;
  [global::System.ComponentModel.DefaultValue(null)]
  [global::ProtoBuf.ProtoMember(3001, IsRequired = false, Name=@"taskWuxingPraiseReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSTaskWuxingPraiseReq taskWuxingPraiseReq
  {
    get { return _taskWuxingPraiseReq; }
    set { _taskWuxingPraiseReq = value; }
  }

  /// <summary>
  /// Stays null until protobuf-net needs it. Fields with numbers no member declares are stored here
  /// on reading and written back when this same object is serialized again. Only then can a body
  /// pass through unchanged even when it carries fields this class does not know.
  /// </summary>
  private pb::IExtension extensionObject;
  /// <summary>
  /// Extensible.GetExtensionObject creates the store through the ref parameter only when
  /// createIfMissing is true. When it is false and nothing has been stored, it returns null,
  /// letting the serializer skip the extension data entirely.
  /// </summary>
  pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
