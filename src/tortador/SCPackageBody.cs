/*
 * Holds one protobuf message body as a large set of optional members, each stored under its own
 * field number. Every member except the long at field 379 is another tortador class nested as a
 * length-delimited message. When protobuf-net reads a stream, each field it finds fills the
 * matching property, and every other property stays null or zero. When it writes, only the members
 * that are set are emitted, ordered by field number rather than by declaration. Nothing in the
 * class limits how many members are set at once, and field numbers not declared here are kept
 * through the IExtensible hook at the end.
 */
using System;
using ProtoBuf;

namespace tortador
{
/// <summary>
/// ProtoContract's Name gives protobuf-net the message name it uses, for example when it emits a
/// schema. The binary encoding depends only on the field numbers below, so renaming the C# class or
/// a property does not change the bytes. System.Serializable separately marks the type for runtime
/// serializers that look for it.
/// </summary>
[System.Serializable, ProtoContract(Name = @"SCPackageBody")]
public class SCPackageBody : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// Field 1 is a length-delimited embedded message, so its key on the wire is (1 &lt;&lt; 3) | 2
	/// = 10, the single byte 0x0A. The varint length of the SCLogicAccInfo bytes follows the key,
	/// and then the bytes themselves.
	/// </summary>
	private tortador.SCLogicAccInfo _accInfoRsp = null;
	/// <summary>
	/// IsRequired = false lets this field be absent from a stream without an error on read. With
	/// the null default, nothing is written for it while the property is null.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"accInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public tortador.SCLogicAccInfo accInfoRsp
	{
		// Returns the stored reference unchanged. After a fresh read it is null unless field 1
		// appeared in the stream.
		get { return _accInfoRsp; }
		// Stores the caller's reference without copying or checking it, so later changes to that
		// object show up when this body is serialized. Assigning null removes field 1 from the
		// output.
		set { _accInfoRsp = value; }
	}

	/// <summary>
	/// Declared second but numbered 177, which has no effect on the wire because members are
	/// emitted in field-number order. The key (177 &lt;&lt; 3) | 2 = 1418 needs two varint bytes,
	/// 0x8A 0x0B.
	/// </summary>
	private tortador.SCClientSwitch _clientSwitch = null;
	/// <summary>
	/// DefaultValue and DefaultValueAttribute name the same System.ComponentModel attribute, and
	/// the order of attributes on a member has no effect. Members below that differ only in these
	/// ways behave alike.
	/// </summary>
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(177, IsRequired = false, Name = @"clientSwitch", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCClientSwitch clientSwitch
	{
		get { return _clientSwitch; }
		set { _clientSwitch = value; }
	}

    /// <summary>
    /// Field 41, key bytes 0xCA 0x02. Every number from 16 to 2047 takes a two-byte key, while 1 to
    /// 15 take a single byte.
    /// </summary>
    private tortador.SCRoleLevelChange _roleLevelChange = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(41, IsRequired = false, Name = @"roleLevelChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCRoleLevelChange roleLevelChange
	{
		get { return _roleLevelChange; }
		set { _roleLevelChange = value; }
	}

	/// <summary>
	/// Field 226, key bytes 0x92 0x0E. The Name string has no @ prefix here, which for a plain
	/// identifier yields exactly the same text as the verbatim form used on other members.
	/// </summary>
	private tortador.SCChangeCodeRsp _changeCodeRsp = null;
	[ProtoMember(226, IsRequired = false, Name = "changeCodeRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCChangeCodeRsp changeCodeRsp
	{
		get { return _changeCodeRsp; }
		set { _changeCodeRsp = value; }
	}

	/// <summary>
	/// Field 306, key bytes 0x92 0x13. The second byte is 306 &gt;&gt; 4 = 19, and the first is
	/// (306 &amp; 15) * 8 + 2 + 128 = 146, with the high bit marking that another byte follows.
	/// </summary>
	private tortador.SCRoleIsOnline _roleIsOnline = null;
	[ProtoMember(306, IsRequired = false, Name = "roleIsOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCRoleIsOnline roleIsOnline
	{
		get { return _roleIsOnline; }
		set { _roleIsOnline = value; }
	}
    /// <summary>
    /// Field 330, key bytes 0xD2 0x14, under the capitalised name ResetModelRsp. The Name string
    /// matches the property, but only the number reaches the wire, so the casing has no effect on
    /// interop.
    /// </summary>
    private tortador.SCResetModelRsp _ResetModelRsp = null;
    [ProtoMember(330, IsRequired = false, Name = "ResetModelRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public tortador.SCResetModelRsp ResetModelRsp
    {
        get { return _ResetModelRsp; }
        set { _ResetModelRsp = value; }
    }

	/// <summary>
	/// Field 334, key bytes 0xF2 0x14. A null SCNoticeClient is not written at all. A non-null
	/// instance is written as key plus length even when it carries nothing, and the reader then
	/// gets a non-null property back.
	/// </summary>
	private tortador.SCNoticeClient _noticeClient = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(334, IsRequired = false, Name = "noticeClient", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCNoticeClient noticeClient
	{
		get { return _noticeClient; }
		set { _noticeClient = value; }
	}

	/// <summary>
	/// Field 452, key bytes 0xA2 0x1C. If the nested SCRoleMonsExp writes no bytes of its own, the
	/// member costs three bytes on the wire: two key bytes and a zero length.
	/// </summary>
	private tortador.SCRoleMonsExp _roleMonsExp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(452, IsRequired = false, Name = "roleMonsExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCRoleMonsExp roleMonsExp
	{
		get { return _roleMonsExp; }
		set { _roleMonsExp = value; }
	}

	/// <summary>
	/// Field 2, one-byte key 0x12, which is (2 &lt;&lt; 3) | 2. The members whose keys fit in one
	/// byte are numbers 1, 2, 3, 5 and 7 through 15.
	/// </summary>
	private tortador.SCBagDataRsp _bagDataRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(2, IsRequired = false, Name = @"bagDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBagDataRsp bagDataRsp
	{
		get { return _bagDataRsp; }
		set { _bagDataRsp = value; }
	}

	/// <summary>
	/// Field 3, key 0x1A. Number 4 has no property in this class, so a field 4 sent by a peer would
	/// be kept in extensionObject rather than dropped.
	/// </summary>
	private tortador.SCBagChangePush _bagChangePush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(3, IsRequired = false, Name = @"bagChangePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBagChangePush bagChangePush
	{
		get { return _bagChangePush; }
		set { _bagChangePush = value; }
	}

	/// <summary>
	/// Field 225, key bytes 0x8A 0x0E. It is adjacent in number to changeCodeRsp at 226, but each
	/// is parsed into its own declared type.
	/// </summary>
	private tortador.SCBagGiftUseRsp _bagGiftUseRsp = null;
	[ProtoMember(225, IsRequired = false, Name = "bagGiftUseRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public tortador.SCBagGiftUseRsp bagGiftUseRsp
	{
		get { return _bagGiftUseRsp; }
		set { _bagGiftUseRsp = value; }
	}

	/// <summary>
	/// Field 5, key 0x2A. Number 6 is likewise undeclared here and would be stored in
	/// extensionObject if received.
	/// </summary>
	private tortador.SCCardSummonRsp _cardSummonRsp = null;
	[ProtoMember(5, IsRequired = false, Name = "cardSummonRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCardSummonRsp cardSummonRsp
	{
		get { return _cardSummonRsp; }
		set { _cardSummonRsp = value; }
	}

	/// <summary>
	/// Field 7, key 0x3A. Changing this number would make bytes written under the old number land
	/// in a different member, or in extensionObject, when they are read.
	/// </summary>
	private tortador.SCCardStarUpRsp _cardStarUpRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(7, IsRequired = false, Name = @"cardStarUpRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCardStarUpRsp cardStarUpRsp
	{
		get { return _cardStarUpRsp; }
		set { _cardStarUpRsp = value; }
	}

	/// <summary>
	/// Field 301, key bytes 0xEA 0x12. It is declared among the low-numbered card members but is
	/// written near the end of the stream, between fields 300 and 302.
	/// </summary>
	private tortador.SCCardMJTangRsp _cardMJTangRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(301, IsRequired = false, Name = @"cardMJTangRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCardMJTangRsp cardMJTangRsp
	{
		get { return _cardMJTangRsp; }
		set { _cardMJTangRsp = value; }
	}

	/// <summary>
	/// Field 78, key bytes 0xF2 0x04. The underscores in cardData_one_Rsp are an ordinary part of
	/// the identifier and appear the same in the Name string.
	/// </summary>
	private tortador.SCCardData_one_Rsp _cardData_one_Rsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(78, IsRequired = false, Name = @"cardData_one_Rsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCardData_one_Rsp cardData_one_Rsp
	{
		get { return _cardData_one_Rsp; }
		set { _cardData_one_Rsp = value; }
	}

	/// <summary>
	/// Field 8, key 0x42. The SCPworld members use 8 to 11, 19 and 20, and their distinct numbers
	/// let any of them be present in the same body.
	/// </summary>
	private tortador.SCPworldDataRsp _pworldDataRsp = null;
	[ProtoMember(8, IsRequired = false, Name = @"pworldDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPworldDataRsp pworldDataRsp
	{
		get { return _pworldDataRsp; }
		set { _pworldDataRsp = value; }
	}

	/// <summary>
	/// Field 9, key 0x4A. Setting this member does not clear pworldDataRsp or any other member;
	/// each property is independent.
	/// </summary>
	private tortador.SCPworldStartRsp _pworldStartRsp = null;
	[ProtoMember(9, IsRequired = false, Name = @"pworldStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public tortador.SCPworldStartRsp pworldStartRsp
	{
		get { return _pworldStartRsp; }
		set { _pworldStartRsp = value; }
	}

	/// <summary>
	/// Field 10, key 0x52.
	/// </summary>
	private tortador.SCPworldFinishRsp _pworldFinishRsp = null;
	[ProtoMember(10, IsRequired = false, Name = @"pworldFinishRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPworldFinishRsp pworldFinishRsp
	{
		get { return _pworldFinishRsp; }
		set { _pworldFinishRsp = value; }
	}

	/// <summary>
	/// Field 11, key 0x5A. It is the last SCPworld number whose key fits in one byte before the
	/// jump to 19.
	/// </summary>
	private tortador.SCPworldGetrewardRsp _pworldGetrewardRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(11, IsRequired = false, Name = @"pworldGetrewardRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPworldGetrewardRsp pworldGetrewardRsp
	{
		get { return _pworldGetrewardRsp; }
		set { _pworldGetrewardRsp = value; }
	}

	/// <summary>
	/// Field 19, key bytes 0x9A 0x01, the first SCPworld number that needs a two-byte key.
	/// </summary>
	private tortador.SCPworldSweepRsp _pworldSweepRsp = null;
	[ProtoMember(19, IsRequired = false, Name = @"pworldSweepRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPworldSweepRsp pworldSweepRsp
	{
		get { return _pworldSweepRsp; }
		set { _pworldSweepRsp = value; }
	}

	/// <summary>
	/// Field 20, key bytes 0xA2 0x01.
	/// </summary>
	private tortador.SCPworldReviveRsp _pworldReviveRsp = null;
	[ProtoMember(20, IsRequired = false, Name = @"pworldReviveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPworldReviveRsp pworldReviveRsp
	{
		get { return _pworldReviveRsp; }
		set { _pworldReviveRsp = value; }
	}

	/// <summary>
	/// Field 12, key 0x62. Numbers 12 to 16 fall between the SCPworld fields 11 and 19 on the wire,
	/// even though these members are declared after them.
	/// </summary>
	private tortador.SCSkillDataRsp _SkillDataRsp = null;
	[ProtoMember(12, IsRequired = false, Name = @"SkillDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCSkillDataRsp SkillDataRsp
	{
		get { return _SkillDataRsp; }
		set { _SkillDataRsp = value; }
	}

	/// <summary>
	/// Field 13, key 0x6A. The property name SkillLevUpRsp differs from its type SCLevupSkillRsp,
	/// and only the declared type decides how the nested bytes are parsed.
	/// </summary>
	private tortador.SCLevupSkillRsp _SkillLevUpRsp = null;
	[ProtoMember(13, IsRequired = false, Name = @"SkillLevUpRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public tortador.SCLevupSkillRsp SkillLevUpRsp
	{
		get { return _SkillLevUpRsp; }
		set { _SkillLevUpRsp = value; }
	}

	/// <summary>
	/// Field 14, key 0x72.
	/// </summary>
	private tortador.SCSkillUpdataUIRsp _SkillUpdataUIRsp = null;
	[ProtoMember(14, IsRequired = false, Name = @"SkillUpdataUIRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCSkillUpdataUIRsp SkillUpdataUIRsp
	{
		get { return _SkillUpdataUIRsp; }
		set { _SkillUpdataUIRsp = value; }
	}

	/// <summary>
	/// Field 15, key 0x7A, the highest number whose key fits in a single byte.
	/// </summary>
	private tortador.SCSkillBuyPointRsp _skillbuypointRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(15, IsRequired = false, Name = @"skillbuypointRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCSkillBuyPointRsp skillbuypointRsp
	{
		get { return _skillbuypointRsp; }
		set { _skillbuypointRsp = value; }
	}

	/// <summary>
	/// Field 16, key bytes 0x82 0x01. (16 &lt;&lt; 3) | 2 = 130 exceeds 127, so the key spills into
	/// a second varint byte.
	/// </summary>
	private tortador.SCSkillNewRsp _skillnewRsp = null;
	[ProtoMember(16, IsRequired = false, Name = @"skillnewRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCSkillNewRsp skillnewRsp
	{
		get { return _skillnewRsp; }
		set { _skillnewRsp = value; }
	}

	/// <summary>
	/// Field 157, key bytes 0xEA 0x09. The property SkillAdvRsp holds a SCAdvSkillRsp, and that
	/// type alone governs parsing.
	/// </summary>
	private tortador.SCAdvSkillRsp _SkillAdvRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(157, IsRequired = false, Name = @"SkillAdvRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAdvSkillRsp SkillAdvRsp
	{
		get { return _SkillAdvRsp; }
		set { _SkillAdvRsp = value; }
	}

	/// <summary>
	/// Field 85, key bytes 0xAA 0x05.
	/// </summary>
	private tortador.SCShiPinInfoRsp _shipin_Info = null;
	[ProtoMember(85, IsRequired = false, Name = @"shipin_Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCShiPinInfoRsp shipin_Info
	{
		get { return _shipin_Info; }
		set { _shipin_Info = value; }
	}

	/// <summary>
	/// Field 18, key bytes 0x92 0x01. Number 17 has no member here, so a field 17 from a peer would
	/// be stored in extensionObject.
	/// </summary>
	private tortador.SCShiPinStrengthRsp _sp_strengthRsp = null;
	[ProtoMember(18, IsRequired = false, Name = @"sp_strengthRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCShiPinStrengthRsp sp_strengthRsp
	{
		get { return _sp_strengthRsp; }
		set { _sp_strengthRsp = value; }
	}

	/// <summary>
	/// Field 21, key bytes 0xAA 0x01. The arena members use 21 to 24, 86, 252 and 339, so their
	/// bytes are not adjacent on the wire even though their declarations are.
	/// </summary>
	private tortador.SCArenaDataRsp _arenaDataRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(21, IsRequired = false, Name = @"arenaDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCArenaDataRsp arenaDataRsp
	{
		get { return _arenaDataRsp; }
		set { _arenaDataRsp = value; }
	}

	/// <summary>
	/// Field 22, key bytes 0xB2 0x01.
	/// </summary>
	private tortador.SCArenaOpponentInfoRsp _arenaOpponentInfoRsp = null;
	[ProtoMember(22, IsRequired = false, Name = @"arenaOpponentInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCArenaOpponentInfoRsp arenaOpponentInfoRsp
	{
		get { return _arenaOpponentInfoRsp; }
		set { _arenaOpponentInfoRsp = value; }
	}

	/// <summary>
	/// Field 23, key bytes 0xBA 0x01.
	/// </summary>
	private tortador.SCArenaStartRsp _arenaStartRsp = null;
	[ProtoMember(23, IsRequired = false, Name = @"arenaStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public tortador.SCArenaStartRsp arenaStartRsp
	{
		get { return _arenaStartRsp; }
		set { _arenaStartRsp = value; }
	}

	/// <summary>
	/// Field 86, key bytes 0xB2 0x05. It is declared between 23 and 24 but written after field 85.
	/// </summary>
	private tortador.SCArenaFinishRsp _arenaFinishRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(86, IsRequired = false, Name = @"arenaFinishRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCArenaFinishRsp arenaFinishRsp
	{
		get { return _arenaFinishRsp; }
		set { _arenaFinishRsp = value; }
	}

	/// <summary>
	/// Field 24, key bytes 0xC2 0x01.
	/// </summary>
	private tortador.SCArenaBestRankChangePush _arenaBestRankChangePush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(24, IsRequired = false, Name = @"arenaBestRankChangePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCArenaBestRankChangePush arenaBestRankChangePush
	{
		get { return _arenaBestRankChangePush; }
		set { _arenaBestRankChangePush = value; }
	}

	/// <summary>
	/// Field 252, key bytes 0xE2 0x0F.
	/// </summary>
	private tortador.SCArenaTopthreeInfoRsp _arenaTopthreeInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(252, IsRequired = false, Name = @"arenaTopthreeInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCArenaTopthreeInfoRsp arenaTopthreeInfoRsp
	{
		get { return _arenaTopthreeInfoRsp; }
		set { _arenaTopthreeInfoRsp = value; }
	}

	/// <summary>
	/// Field 339, key bytes 0x9A 0x15.
	/// </summary>
	private tortador.SCArenaCheckInfoPush _arenaCheckInfoPush = null;
	[ProtoMember(339, IsRequired = false, Name = "arenaCheckInfoPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCArenaCheckInfoPush arenaCheckInfoPush
	{
		get { return _arenaCheckInfoPush; }
		set { _arenaCheckInfoPush = value; }
	}

	/// <summary>
	/// Field 25, key bytes 0xCA 0x01. It is paired in the declarations with RankRoleInfoRsp at 26,
	/// but each member has its own type and can be set alone.
	/// </summary>
	private tortador.SCRankShowInfoRsp _RankShowInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(25, IsRequired = false, Name = @"RankShowInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCRankShowInfoRsp RankShowInfoRsp
	{
		get { return _RankShowInfoRsp; }
		set { _RankShowInfoRsp = value; }
	}

	/// <summary>
	/// Field 26, key bytes 0xD2 0x01.
	/// </summary>
	private tortador.SCRankRoleInfoRsp _RankRoleInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(26, IsRequired = false, Name = @"RankRoleInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCRankRoleInfoRsp RankRoleInfoRsp
	{
		get { return _RankRoleInfoRsp; }
		set { _RankRoleInfoRsp = value; }
	}

	/// <summary>
	/// Field 27, key bytes 0xDA 0x01.
	/// </summary>
	private tortador.SCRouterGetRsp _RouterGetRsp = null;
	[ProtoMember(27, IsRequired = false, Name = @"RouterGetRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCRouterGetRsp RouterGetRsp
	{
		get { return _RouterGetRsp; }
		set { _RouterGetRsp = value; }
	}

	/// <summary>
	/// Field 28, key bytes 0xE2 0x01.
	/// </summary>
	private tortador.SCUIinfoRsp _UIinfoRsp = null;
	[ProtoMember(28, IsRequired = false, Name = @"UIinfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCUIinfoRsp UIinfoRsp
	{
		get { return _UIinfoRsp; }
		set { _UIinfoRsp = value; }
	}

	/// <summary>
	/// Field 29, key bytes 0xEA 0x01.
	/// </summary>
	private tortador.SCShakeResultsRsp _ShakeResultsRsp = null;
	[ProtoMember(29, IsRequired = false, Name = @"ShakeResultsRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCShakeResultsRsp ShakeResultsRsp
	{
		get { return _ShakeResultsRsp; }
		set { _ShakeResultsRsp = value; }
	}

	/// <summary>
	/// Field 30, key bytes 0xF2 0x01. The property is drawInfo but its type is SCDrawInfoRsp; the
	/// wire knows neither name, only the number.
	/// </summary>
	private tortador.SCDrawInfoRsp _drawInfo = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(30, IsRequired = false, Name = @"drawInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCDrawInfoRsp drawInfo
	{
		get { return _drawInfo; }
		set { _drawInfo = value; }
	}

	/// <summary>
	/// Field 162, key bytes 0x92 0x0A. It is declared between fields 30 and 31.
	/// </summary>
	private tortador.SCCasketInfoRsp _casketInfo = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(162, IsRequired = false, Name = @"casketInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCasketInfoRsp casketInfo
	{
		get { return _casketInfo; }
		set { _casketInfo = value; }
	}

	/// <summary>
	/// Field 31, key bytes 0xFA 0x01.
	/// </summary>
	private tortador.SCDrawDoRsp _drawDo = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(31, IsRequired = false, Name = @"drawDo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCDrawDoRsp drawDo
	{
		get { return _drawDo; }
		set { _drawDo = value; }
	}

	/// <summary>
	/// Field 32, key bytes 0x82 0x02. If SCHeartBeat writes no bytes of its own, a body with only
	/// this member set is three bytes long: 82 02 00.
	/// </summary>
	private tortador.SCHeartBeat _heartbeat = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(32, IsRequired = false, Name = @"heartbeat", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCHeartBeat heartbeat
	{
		get { return _heartbeat; }
		set { _heartbeat = value; }
	}

	/// <summary>
	/// Field 176, key bytes 0x82 0x0B.
	/// </summary>
	private tortador.SCKickoff _kickoff = null;
	[ProtoMember(176, IsRequired = false, Name = "kickoff", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCKickoff kickoff
	{
		get { return _kickoff; }
		set { _kickoff = value; }
	}

	/// <summary>
	/// Field 33, key bytes 0x8A 0x02. The activity members use 33 to 35, 155 and 230.
	/// </summary>
	private tortador.SCActivityDataRsp _activityDataRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(33, IsRequired = false, Name = @"activityDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCActivityDataRsp activityDataRsp
	{
		get { return _activityDataRsp; }
		set { _activityDataRsp = value; }
	}

	/// <summary>
	/// Field 34, key bytes 0x92 0x02.
	/// </summary>
	private tortador.SCActivityStartRsp _activityStartRsp = null;
	[ProtoMember(34, IsRequired = false, Name = @"activityStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCActivityStartRsp activityStartRsp
	{
		get { return _activityStartRsp; }
		set { _activityStartRsp = value; }
	}

	/// <summary>
	/// Field 35, key bytes 0x9A 0x02.
	/// </summary>
	private tortador.SCActivityFinishRsp _activityFinishRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(35, IsRequired = false, Name = @"activityFinishRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCActivityFinishRsp activityFinishRsp
	{
		get { return _activityFinishRsp; }
		set { _activityFinishRsp = value; }
	}

	/// <summary>
	/// Field 155, key bytes 0xDA 0x09.
	/// </summary>
	private tortador.SCActivityGetCDtimeRsp _activityGetCDtimeRsp = null;
	[ProtoMember(155, IsRequired = false, Name = "activityGetCDtimeRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCActivityGetCDtimeRsp activityGetCDtimeRsp
	{
		get { return _activityGetCDtimeRsp; }
		set { _activityGetCDtimeRsp = value; }
	}

	/// <summary>
	/// Field 230, key bytes 0xB2 0x0E.
	/// </summary>
	private tortador.SCActivitySweepRsp _activitySweepRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(230, IsRequired = false, Name = @"activitySweepRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCActivitySweepRsp activitySweepRsp
	{
		get { return _activitySweepRsp; }
		set { _activitySweepRsp = value; }
	}

	/// <summary>
	/// Field 36, key bytes 0xA2 0x02. The diamond members use 36, 164, 174 and 175, and later
	/// 30002.
	/// </summary>
	private tortador.SCDiamondUIinfoRsp _DiamondUIinfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(36, IsRequired = false, Name = @"DiamondUIinfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCDiamondUIinfoRsp DiamondUIinfoRsp
	{
		get { return _DiamondUIinfoRsp; }
		set { _DiamondUIinfoRsp = value; }
	}

	/// <summary>
	/// Field 164, key bytes 0xA2 0x0A.
	/// </summary>
	private tortador.SCDiamondCheckRsp _DiamondCheckRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(164, IsRequired = false, Name = @"DiamondCheckRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCDiamondCheckRsp DiamondCheckRsp
	{
		get { return _DiamondCheckRsp; }
		set { _DiamondCheckRsp = value; }
	}

	/// <summary>
	/// Field 174, key bytes 0xF2 0x0A. The property NotifyDiamondRsp holds a SCNotifyDiamondBuyRsp.
	/// </summary>
	private tortador.SCNotifyDiamondBuyRsp _NotifyDiamondRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(174, IsRequired = false, Name = @"NotifyDiamondRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCNotifyDiamondBuyRsp NotifyDiamondRsp
	{
		get { return _NotifyDiamondRsp; }
		set { _NotifyDiamondRsp = value; }
	}

	/// <summary>
	/// Field 175, key bytes 0xFA 0x0A.
	/// </summary>
	private tortador.SCDiamondOrderRsp _DiamondorderRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(175, IsRequired = false, Name = @"DiamondorderRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCDiamondOrderRsp DiamondorderRsp
	{
		get { return _DiamondorderRsp; }
		set { _DiamondorderRsp = value; }
	}

	/// <summary>
	/// Field 37, key bytes 0xAA 0x02.
	/// </summary>
	private tortador.SCVipRewardRsp _VipRewardRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(37, IsRequired = false, Name = @"VipRewardRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCVipRewardRsp VipRewardRsp
	{
		get { return _VipRewardRsp; }
		set { _VipRewardRsp = value; }
	}

	/// <summary>
	/// Field 38, key bytes 0xB2 0x02.
	/// </summary>
	private tortador.SCMailInfoRsp _MailInfoRsp = null;
	[ProtoMember(38, IsRequired = false, Name = "MailInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCMailInfoRsp MailInfoRsp
	{
		get { return _MailInfoRsp; }
		set { _MailInfoRsp = value; }
	}

	/// <summary>
	/// Field 39, key bytes 0xBA 0x02.
	/// </summary>
	private tortador.SCMailNewMailRsp _MailNewMailRsp = null;
	[ProtoMember(39, IsRequired = false, Name = "MailNewMailRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCMailNewMailRsp MailNewMailRsp
	{
		get { return _MailNewMailRsp; }
		set { _MailNewMailRsp = value; }
	}

	/// <summary>
	/// Field 40, key bytes 0xC2 0x02. On the wire, the task members at 40, 42 and 43 surround
	/// roleLevelChange at 41.
	/// </summary>
	private tortador.SCTaskInfoRsp _taskInfo = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(40, IsRequired = false, Name = @"taskInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTaskInfoRsp taskInfo
	{
		get { return _taskInfo; }
		set { _taskInfo = value; }
	}

	/// <summary>
	/// Field 42, key bytes 0xD2 0x02.
	/// </summary>
	private tortador.SCTaskChangeRsp _taskChange = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(42, IsRequired = false, Name = @"taskChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTaskChangeRsp taskChange
	{
		get { return _taskChange; }
		set { _taskChange = value; }
	}

	/// <summary>
	/// Field 43, key bytes 0xDA 0x02.
	/// </summary>
	private tortador.SCTaskFinishRsp _taskFinish = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(43, IsRequired = false, Name = @"taskFinish", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTaskFinishRsp taskFinish
	{
		get { return _taskFinish; }
		set { _taskFinish = value; }
	}

	/// <summary>
	/// Field 459, key bytes 0xDA 0x1C.
	/// </summary>
	private tortador.SCTaskGenerateHoopTaskRsp _taskGenerateHoopTaskRsp = null;
	[ProtoMember(459, IsRequired = false, Name = "taskGenerateHoopTaskRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTaskGenerateHoopTaskRsp taskGenerateHoopTaskRsp
	{
		get { return _taskGenerateHoopTaskRsp; }
		set { _taskGenerateHoopTaskRsp = value; }
	}

	/// <summary>
	/// Field 51, key bytes 0x9A 0x03. It is declared before the chat pushes at 44 to 48 but written
	/// after them and after the shop fields 49 and 50.
	/// </summary>
	private tortador.SCChatInfoRsp _chatInfo = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(51, IsRequired = false, Name = @"chatInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatInfoRsp chatInfo
	{
		get { return _chatInfo; }
		set { _chatInfo = value; }
	}

	/// <summary>
	/// Field 44, key bytes 0xE2 0x02.
	/// </summary>
	private tortador.SCChatWorldPush _chatWorld = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(44, IsRequired = false, Name = @"chatWorld", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatWorldPush chatWorld
	{
		get { return _chatWorld; }
		set { _chatWorld = value; }
	}

	/// <summary>
	/// Field 45, key bytes 0xEA 0x02.
	/// </summary>
	private tortador.SCChatSocialPush _chatSocial = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(45, IsRequired = false, Name = @"chatSocial", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatSocialPush chatSocial
	{
		get { return _chatSocial; }
		set { _chatSocial = value; }
	}

	/// <summary>
	/// Field 46, key bytes 0xF2 0x02.
	/// </summary>
	private tortador.SCChatTeamPush _chatTeam = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(46, IsRequired = false, Name = @"chatTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatTeamPush chatTeam
	{
		get { return _chatTeam; }
		set { _chatTeam = value; }
	}

	/// <summary>
	/// Field 47, key bytes 0xFA 0x02.
	/// </summary>
	private tortador.SCChatPrivatePush _chatPrivate = null;
	[ProtoMember(47, IsRequired = false, Name = @"chatPrivate", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCChatPrivatePush chatPrivate
	{
		get { return _chatPrivate; }
		set { _chatPrivate = value; }
	}

	/// <summary>
	/// Field 48, key bytes 0x82 0x03. 48 is a multiple of 16, so the low part of the first byte is
	/// just the wire type 2.
	/// </summary>
	private tortador.SCChatSystemPush _chatSystem = null;
	[ProtoMember(48, IsRequired = false, Name = @"chatSystem", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCChatSystemPush chatSystem
	{
		get { return _chatSystem; }
		set { _chatSystem = value; }
	}

	/// <summary>
	/// Field 302, key bytes 0xF2 0x12.
	/// </summary>
	private tortador.SCChatViewPush _chatView = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(302, IsRequired = false, Name = @"chatView", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatViewPush chatView
	{
		get { return _chatView; }
		set { _chatView = value; }
	}

	/// <summary>
	/// Field 317, key bytes 0xEA 0x13.
	/// </summary>
	private tortador.SCChatTalkPush _chatTalkPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(317, IsRequired = false, Name = @"chatTalkPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatTalkPush chatTalkPush
	{
		get { return _chatTalkPush; }
		set { _chatTalkPush = value; }
	}

	/// <summary>
	/// Field 346, key bytes 0xD2 0x15.
	/// </summary>
	private tortador.SCChatSetSpoker _chatSetSpoker = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(346, IsRequired = false, Name = @"chatSetSpoker", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatSetSpoker chatSetSpoker
	{
		get { return _chatSetSpoker; }
		set { _chatSetSpoker = value; }
	}

	/// <summary>
	/// Field 347, key bytes 0xDA 0x15.
	/// </summary>
	private tortador.SCChatSetCommander _chatSetCommander = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(347, IsRequired = false, Name = @"chatSetCommander", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatSetCommander chatSetCommander
	{
		get { return _chatSetCommander; }
		set { _chatSetCommander = value; }
	}

	/// <summary>
	/// Field 352, key bytes 0x82 0x16.
	/// </summary>
	private tortador.SCChatCountrySilentTime _chatCountrySilentTime = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(352, IsRequired = false, Name = @"chatCountrySilentTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatCountrySilentTime chatCountrySilentTime
	{
		get { return _chatCountrySilentTime; }
		set { _chatCountrySilentTime = value; }
	}

	/// <summary>
	/// Field 407, key bytes 0xBA 0x19.
	/// </summary>
	private tortador.SCChatCallRole _chatCallRole = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(407, IsRequired = false, Name = @"chatCallRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChatCallRole chatCallRole
	{
		get { return _chatCallRole; }
		set { _chatCallRole = value; }
	}

	/// <summary>
	/// Field 415, key bytes 0xFA 0x19. The property name spells Cooldown while the type spells
	/// CoolDown; C# matches names case-sensitively, so both spellings must stay as written.
	/// </summary>
	private tortador.SCChatCallRoleCoolDown _chatCallRoleCooldown = null;
	[ProtoMember(415, IsRequired = false, Name = @"chatCallRoleCooldown", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCChatCallRoleCoolDown chatCallRoleCooldown
	{
		get { return _chatCallRoleCooldown; }
		set { _chatCallRoleCooldown = value; }
	}

	/// <summary>
	/// Field 49, key bytes 0x8A 0x03.
	/// </summary>
	private tortador.SCShopInfoRsp _ShopInfoRsp = null;
	[ProtoMember(49, IsRequired = false, Name = @"ShopInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCShopInfoRsp ShopInfoRsp
	{
		get { return _ShopInfoRsp; }
		set { _ShopInfoRsp = value; }
	}

	/// <summary>
	/// Field 50, key bytes 0x92 0x03.
	/// </summary>
	private tortador.SCShopPayUpdateRsp _ShopPayUpdateRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(50, IsRequired = false, Name = @"ShopPayUpdateRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCShopPayUpdateRsp ShopPayUpdateRsp
	{
		get { return _ShopPayUpdateRsp; }
		set { _ShopPayUpdateRsp = value; }
	}

	/// <summary>
	/// Field 87, key bytes 0xBA 0x05. The property SpecialShopRsp holds a SCSpecialShopInfoRsp.
	/// </summary>
	private tortador.SCSpecialShopInfoRsp _SpecialShopRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(87, IsRequired = false, Name = @"SpecialShopRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCSpecialShopInfoRsp SpecialShopRsp
	{
		get { return _SpecialShopRsp; }
		set { _SpecialShopRsp = value; }
	}

	/// <summary>
	/// Field 332, key bytes 0xE2 0x14.
	/// </summary>
	private tortador.SCShopRongluRsp _ShopRongluRsp = null;
	[ProtoMember(332, IsRequired = false, Name = "ShopRongluRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCShopRongluRsp ShopRongluRsp
	{
		get { return _ShopRongluRsp; }
		set { _ShopRongluRsp = value; }
	}

	/// <summary>
	/// Field 61, key bytes 0xEA 0x03. The avatar members use 61, 248, 253 and 292.
	/// </summary>
	private tortador.SCAvatarGetRsp _avatarGetRsp = null;
	[ProtoMember(61, IsRequired = false, Name = @"avatarGetRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAvatarGetRsp avatarGetRsp
	{
		get { return _avatarGetRsp; }
		set { _avatarGetRsp = value; }
	}

	/// <summary>
	/// Field 292, key bytes 0xA2 0x12.
	/// </summary>
	private tortador.SCAvatarBuyRsp _avatarBuyRsp = null;
	[ProtoMember(292, IsRequired = false, Name = "avatarBuyRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAvatarBuyRsp avatarBuyRsp
	{
		get { return _avatarBuyRsp; }
		set { _avatarBuyRsp = value; }
	}

	/// <summary>
	/// Field 248, key bytes 0xC2 0x0F.
	/// </summary>
	private tortador.SCAvatarStrengthRsp _avatarStrengthRsp = null;
	[ProtoMember(248, IsRequired = false, Name = "avatarStrengthRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAvatarStrengthRsp avatarStrengthRsp
	{
		get { return _avatarStrengthRsp; }
		set { _avatarStrengthRsp = value; }
	}

	/// <summary>
	/// Field 253, key bytes 0xEA 0x0F.
	/// </summary>
	private tortador.SCAvatarNotifygetRsp _avatarNotifygetRsp = null;
	[ProtoMember(253, IsRequired = false, Name = "avatarNotifygetRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAvatarNotifygetRsp avatarNotifygetRsp
	{
		get { return _avatarNotifygetRsp; }
		set { _avatarNotifygetRsp = value; }
	}

	/// <summary>
	/// Field 62, key bytes 0xF2 0x03.
	/// </summary>
	private tortador.SCClientLuaRsp _clientLuaRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(62, IsRequired = false, Name = @"clientLuaRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCClientLuaRsp clientLuaRsp
	{
		get { return _clientLuaRsp; }
		set { _clientLuaRsp = value; }
	}

	/// <summary>
	/// Field 63, key bytes 0xFA 0x03.
	/// </summary>
	private tortador.SCNoticeInfo _noticeInfo = null;
	[ProtoMember(63, IsRequired = false, Name = @"noticeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCNoticeInfo noticeInfo
	{
		get { return _noticeInfo; }
		set { _noticeInfo = value; }
	}

	/// <summary>
	/// Field 64, key bytes 0x82 0x04. The property noticeVersion holds a SCNoticeVersionPush.
	/// </summary>
	private tortador.SCNoticeVersionPush _noticeVersion = null;
	[ProtoMember(64, IsRequired = false, Name = @"noticeVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCNoticeVersionPush noticeVersion
	{
		get { return _noticeVersion; }
		set { _noticeVersion = value; }
	}

	/// <summary>
	/// Field 68, key bytes 0xA2 0x04. Numbers 65 to 67 have no member here.
	/// </summary>
	private tortador.SCActivityViewEnter _viewEnterRsp = null;
	[ProtoMember(68, IsRequired = false, Name = @"viewEnterRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCActivityViewEnter viewEnterRsp
	{
		get { return _viewEnterRsp; }
		set { _viewEnterRsp = value; }
	}

	/// <summary>
	/// Field 69, key bytes 0xAA 0x04.
	/// </summary>
	private tortador.SCActivityViewLeave _viewLeaveRsp = null;
	[ProtoMember(69, IsRequired = false, Name = @"viewLeaveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCActivityViewLeave viewLeaveRsp
	{
		get { return _viewLeaveRsp; }
		set { _viewLeaveRsp = value; }
	}

	/// <summary>
	/// Field 70, key bytes 0xB2 0x04.
	/// </summary>
	private tortador.SCActivityViewMove _viewMoveRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(70, IsRequired = false, Name = @"viewMoveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCActivityViewMove viewMoveRsp
	{
		get { return _viewMoveRsp; }
		set { _viewMoveRsp = value; }
	}

	/// <summary>
	/// Field 114, key bytes 0x92 0x07. It is declared between 70 and 71 but written much later in
	/// the stream.
	/// </summary>
	private tortador.SCActivityViewStatus _viewStatusRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(114, IsRequired = false, Name = @"viewStatusRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCActivityViewStatus viewStatusRsp
	{
		get { return _viewStatusRsp; }
		set { _viewStatusRsp = value; }
	}

	/// <summary>
	/// Field 71, key bytes 0xBA 0x04.
	/// </summary>
	private tortador.SCActivityViewEnterNotify _viewEnterNotifyRsp = null;
	[ProtoMember(71, IsRequired = false, Name = @"viewEnterNotifyRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCActivityViewEnterNotify viewEnterNotifyRsp
	{
		get { return _viewEnterNotifyRsp; }
		set { _viewEnterNotifyRsp = value; }
	}

	/// <summary>
	/// Field 72, key bytes 0xC2 0x04. The friends members run from 72 to 76 and then use 81, 227,
	/// 284, 303, 326 and 397.
	/// </summary>
	private tortador.SCFriendsInfo _friendsInfo = null;
	[ProtoMember(72, IsRequired = false, Name = @"friendsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCFriendsInfo friendsInfo
	{
		get { return _friendsInfo; }
		set { _friendsInfo = value; }
	}

	/// <summary>
	/// Field 73, key bytes 0xCA 0x04.
	/// </summary>
	private tortador.SCFriendsInvite _friendsInvite = null;
	[ProtoMember(73, IsRequired = false, Name = @"friendsInvite", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCFriendsInvite friendsInvite
	{
		get { return _friendsInvite; }
		set { _friendsInvite = value; }
	}

	/// <summary>
	/// Field 74, key bytes 0xD2 0x04.
	/// </summary>
	private tortador.SCFriendsAdd _friendsAdd = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(74, IsRequired = false, Name = @"friendsAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFriendsAdd friendsAdd
	{
		get { return _friendsAdd; }
		set { _friendsAdd = value; }
	}

	/// <summary>
	/// Field 75, key bytes 0xDA 0x04. Its type SCFriendsSearch is shared with friendsRandom at 81.
	/// Bytes under 75 land here and bytes under 81 land there, so the field number is the only
	/// thing that tells the two apart.
	/// </summary>
	private tortador.SCFriendsSearch _friendsSearch = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(75, IsRequired = false, Name = @"friendsSearch", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFriendsSearch friendsSearch
	{
		get { return _friendsSearch; }
		set { _friendsSearch = value; }
	}

	/// <summary>
	/// Field 76, key bytes 0xE2 0x04.
	/// </summary>
	private tortador.SCFriendsDeleted _friendsDeleted = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(76, IsRequired = false, Name = @"friendsDeleted", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFriendsDeleted friendsDeleted
	{
		get { return _friendsDeleted; }
		set { _friendsDeleted = value; }
	}

	/// <summary>
	/// Field 81, key bytes 0x8A 0x05. It has the same type as friendsSearch, but a separate backing
	/// field, so assigning one object to both writes it twice, once under each number.
	/// </summary>
	private tortador.SCFriendsSearch _friendsRandom = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(81, IsRequired = false, Name = @"friendsRandom", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFriendsSearch friendsRandom
	{
		get { return _friendsRandom; }
		set { _friendsRandom = value; }
	}

	/// <summary>
	/// Field 227, key bytes 0x9A 0x0E.
	/// </summary>
	private tortador.SCFriendsOnlines _friendsOnlines = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(227, IsRequired = false, Name = @"friendsOnlines", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFriendsOnlines friendsOnlines
	{
		get { return _friendsOnlines; }
		set { _friendsOnlines = value; }
	}

	/// <summary>
	/// Field 284, key bytes 0xE2 0x11.
	/// </summary>
	private tortador.SCFriendsAttrPush _friendsAttrPush = null;
	[ProtoMember(284, IsRequired = false, Name = "friendsAttrPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCFriendsAttrPush friendsAttrPush
	{
		get { return _friendsAttrPush; }
		set { _friendsAttrPush = value; }
	}

	/// <summary>
	/// Field 303, key bytes 0xFA 0x12.
	/// </summary>
	private tortador.SCFriendsBlacked _friendsBlacked = null;
	[ProtoMember(303, IsRequired = false, Name = "friendsBlacked", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCFriendsBlacked friendsBlacked
	{
		get { return _friendsBlacked; }
		set { _friendsBlacked = value; }
	}

	/// <summary>
	/// Field 326, key bytes 0xB2 0x14.
	/// </summary>
	private tortador.SCFriendsOnlinePush _friendsOnlinePush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(326, IsRequired = false, Name = "friendsOnlinePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFriendsOnlinePush friendsOnlinePush
	{
		get { return _friendsOnlinePush; }
		set { _friendsOnlinePush = value; }
	}

	/// <summary>
	/// Field 397, key bytes 0xEA 0x18. The property friendResResponse holds a
	/// SCFriendRespondResponse.
	/// </summary>
	private tortador.SCFriendRespondResponse _friendResResponse = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(397, IsRequired = false, Name = "friendResResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFriendRespondResponse friendResResponse
	{
		get { return _friendResResponse; }
		set { _friendResResponse = value; }
	}

	/// <summary>
	/// Field 79, key bytes 0xFA 0x04.
	/// </summary>
	private tortador.SCFetterInfoRsp _fetterinfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(79, IsRequired = false, Name = "fetterinfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFetterInfoRsp fetterinfoRsp
	{
		get { return _fetterinfoRsp; }
		set { _fetterinfoRsp = value; }
	}

	/// <summary>
	/// Field 80, key bytes 0x82 0x05.
	/// </summary>
	private tortador.SCClientStoreGetRsp _clientstoreGetRsp = null;
	[ProtoMember(80, IsRequired = false, Name = "clientstoreGetRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCClientStoreGetRsp clientstoreGetRsp
	{
		get { return _clientstoreGetRsp; }
		set { _clientstoreGetRsp = value; }
	}

	/// <summary>
	/// Field 135, key bytes 0xBA 0x08.
	/// </summary>
	private tortador.SCClientPlayerStoreGetRsp _clientPlayerStoreGetRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(135, IsRequired = false, Name = "clientPlayerStoreGetRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCClientPlayerStoreGetRsp clientPlayerStoreGetRsp
	{
		get { return _clientPlayerStoreGetRsp; }
		set { _clientPlayerStoreGetRsp = value; }
	}

	/// <summary>
	/// Field 88, key bytes 0xC2 0x05. The guild members below are spread from 88 up to 456 and are
	/// interleaved on the wire with members of other groups.
	/// </summary>
	private tortador.SCGuildListRsp _guildListRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(88, IsRequired = false, Name = @"guildListRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildListRsp guildListRsp
	{
		get { return _guildListRsp; }
		set { _guildListRsp = value; }
	}

	/// <summary>
	/// Field 90, key bytes 0xD2 0x05. Number 89 has no member here.
	/// </summary>
	private tortador.SCGuildApplyRsp _guildApplyRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(90, IsRequired = false, Name = @"guildApplyRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildApplyRsp guildApplyRsp
	{
		get { return _guildApplyRsp; }
		set { _guildApplyRsp = value; }
	}

	/// <summary>
	/// Field 91, key bytes 0xDA 0x05.
	/// </summary>
	private tortador.SCGuildPreviewRsp _guildPreviewRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(91, IsRequired = false, Name = @"guildPreviewRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildPreviewRsp guildPreviewRsp
	{
		get { return _guildPreviewRsp; }
		set { _guildPreviewRsp = value; }
	}

	/// <summary>
	/// Field 92, key bytes 0xE2 0x05.
	/// </summary>
	private tortador.SCGuildSearchRsp _guildSearchRsp = null;
	[ProtoMember(92, IsRequired = false, Name = @"guildSearchRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildSearchRsp guildSearchRsp
	{
		get { return _guildSearchRsp; }
		set { _guildSearchRsp = value; }
	}

	/// <summary>
	/// Field 93, key bytes 0xEA 0x05.
	/// </summary>
	private tortador.SCGuildOneKeyAddRsp _guildOneKeyAddRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(93, IsRequired = false, Name = @"guildOneKeyAddRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildOneKeyAddRsp guildOneKeyAddRsp
	{
		get { return _guildOneKeyAddRsp; }
		set { _guildOneKeyAddRsp = value; }
	}

	/// <summary>
	/// Field 94, key bytes 0xF2 0x05.
	/// </summary>
	private tortador.SCGuildInfoRsp _guildInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(94, IsRequired = false, Name = @"guildInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildInfoRsp guildInfoRsp
	{
		get { return _guildInfoRsp; }
		set { _guildInfoRsp = value; }
	}

	/// <summary>
	/// Field 95, key bytes 0xFA 0x05.
	/// </summary>
	private tortador.SCGuildMembersRsp _guildMembersRsp = null;
	[ProtoMember(95, IsRequired = false, Name = @"guildMembersRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildMembersRsp guildMembersRsp
	{
		get { return _guildMembersRsp; }
		set { _guildMembersRsp = value; }
	}

	/// <summary>
	/// Field 96, key bytes 0x82 0x06.
	/// </summary>
	private tortador.SCGuildApplicantsRsp _guildApplicantsRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(96, IsRequired = false, Name = @"guildApplicantsRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildApplicantsRsp guildApplicantsRsp
	{
		get { return _guildApplicantsRsp; }
		set { _guildApplicantsRsp = value; }
	}

	/// <summary>
	/// Field 107, key bytes 0xDA 0x06.
	/// </summary>
	private tortador.SCGuildReadLogRsp _guildReadLogRsp = null;
	[ProtoMember(107, IsRequired = false, Name = @"guildReadLogRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildReadLogRsp guildReadLogRsp
	{
		get { return _guildReadLogRsp; }
		set { _guildReadLogRsp = value; }
	}

	/// <summary>
	/// Field 108, key bytes 0xE2 0x06.
	/// </summary>
	private tortador.SCGuildMineInfoRsp _guildMineInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(108, IsRequired = false, Name = @"guildMineInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildMineInfoRsp guildMineInfoRsp
	{
		get { return _guildMineInfoRsp; }
		set { _guildMineInfoRsp = value; }
	}

	/// <summary>
	/// Field 132, key bytes 0xA2 0x08. It is declared before 119 to 131 but is written after them.
	/// </summary>
	private tortador.SCGuildRecuritPush _guildRecuritPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(132, IsRequired = false, Name = @"guildRecuritPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildRecuritPush guildRecuritPush
	{
		get { return _guildRecuritPush; }
		set { _guildRecuritPush = value; }
	}

	/// <summary>
	/// Field 119, key bytes 0xBA 0x07.
	/// </summary>
	private tortador.SCGuildNewerPush _guildNewerPush = null;
	[ProtoMember(119, IsRequired = false, Name = @"guildNewerPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildNewerPush guildNewerPush
	{
		get { return _guildNewerPush; }
		set { _guildNewerPush = value; }
	}

	/// <summary>
	/// Field 122, key bytes 0xD2 0x07.
	/// </summary>
	private tortador.SCGuildAuditPush _guildAuditPush = null;
	[ProtoMember(122, IsRequired = false, Name = @"guildAuditPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildAuditPush guildAuditPush
	{
		get { return _guildAuditPush; }
		set { _guildAuditPush = value; }
	}

	/// <summary>
	/// Field 123, key bytes 0xDA 0x07.
	/// </summary>
	private tortador.SCGuildQuitPush _guildQuitPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(123, IsRequired = false, Name = @"guildQuitPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildQuitPush guildQuitPush
	{
		get { return _guildQuitPush; }
		set { _guildQuitPush = value; }
	}

	/// <summary>
	/// Field 124, key bytes 0xE2 0x07.
	/// </summary>
	private tortador.SCGuildNoticePush _guildNoticePush = null;
	[ProtoMember(124, IsRequired = false, Name = @"guildNoticePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildNoticePush guildNoticePush
	{
		get { return _guildNoticePush; }
		set { _guildNoticePush = value; }
	}

	/// <summary>
	/// Field 125, key bytes 0xEA 0x07.
	/// </summary>
	private tortador.SCGuildKickedPush _guildKickedPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(125, IsRequired = false, Name = @"guildKickedPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildKickedPush guildKickedPush
	{
		get { return _guildKickedPush; }
		set { _guildKickedPush = value; }
	}

	/// <summary>
	/// Field 126, key bytes 0xF2 0x07.
	/// </summary>
	private tortador.SCGuildTransferPush _guildTransferPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(126, IsRequired = false, Name = @"guildTransferPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildTransferPush guildTransferPush
	{
		get { return _guildTransferPush; }
		set { _guildTransferPush = value; }
	}

	/// <summary>
	/// Field 127, key bytes 0xFA 0x07. 127 is the last number whose key second byte is 0x07,
	/// because 127 &gt;&gt; 4 = 7.
	/// </summary>
	private tortador.SCGuildAttributePush _guildAttributePush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(127, IsRequired = false, Name = @"guildAttributePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildAttributePush guildAttributePush
	{
		get { return _guildAttributePush; }
		set { _guildAttributePush = value; }
	}

	/// <summary>
	/// Field 128, key bytes 0x82 0x08. 128 &gt;&gt; 4 = 8 gives the second byte, and 128 &amp; 15 =
	/// 0 leaves only the wire type in the first.
	/// </summary>
	private tortador.SCGuildLevelPush _guildLevelPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(128, IsRequired = false, Name = @"guildLevelPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildLevelPush guildLevelPush
	{
		get { return _guildLevelPush; }
		set { _guildLevelPush = value; }
	}

	/// <summary>
	/// Field 129, key bytes 0x8A 0x08.
	/// </summary>
	private tortador.SCGuildApplicantPush _guildApplicantPush = null;
	[ProtoMember(129, IsRequired = false, Name = @"guildApplicantPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildApplicantPush guildApplicantPush
	{
		get { return _guildApplicantPush; }
		set { _guildApplicantPush = value; }
	}

	/// <summary>
	/// Field 130, key bytes 0x92 0x08.
	/// </summary>
	private tortador.SCGuildApplicantDeleted _guildApplicantDeleted = null;
	[ProtoMember(130, IsRequired = false, Name = @"guildApplicantDeleted", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildApplicantDeleted guildApplicantDeleted
	{
		get { return _guildApplicantDeleted; }
		set { _guildApplicantDeleted = value; }
	}

	/// <summary>
	/// Field 131, key bytes 0x9A 0x08.
	/// </summary>
	private tortador.SCGuildLogPush _guildLogPush = null;
	[ProtoMember(131, IsRequired = false, Name = @"guildLogPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildLogPush guildLogPush
	{
		get { return _guildLogPush; }
		set { _guildLogPush = value; }
	}

	/// <summary>
	/// Field 140, key bytes 0xE2 0x08.
	/// </summary>
	private tortador.SCGuildApplyInfoRsp _guildApplyInfoRsp = null;
	[ProtoMember(140, IsRequired = false, Name = @"guildApplyInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildApplyInfoRsp guildApplyInfoRsp
	{
		get { return _guildApplyInfoRsp; }
		set { _guildApplyInfoRsp = value; }
	}

	/// <summary>
	/// Field 279, key bytes 0xBA 0x11.
	/// </summary>
	private tortador.SCGuildAddexpvalidRsp _guildAddexpvalidRsp = null;
	[ProtoMember(279, IsRequired = false, Name = "guildAddexpvalidRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildAddexpvalidRsp guildAddexpvalidRsp
	{
		get { return _guildAddexpvalidRsp; }
		set { _guildAddexpvalidRsp = value; }
	}

	/// <summary>
	/// Field 281, key bytes 0xCA 0x11. Number 280 in between belongs to gwarGMTimeRep, declared
	/// much further down.
	/// </summary>
	private tortador.SCGuildAddexpvalidPushRsp _guildAddexpvalidPushRsp = null;
	[ProtoMember(281, IsRequired = false, Name = "guildAddexpvalidPushRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildAddexpvalidPushRsp guildAddexpvalidPushRsp
	{
		get { return _guildAddexpvalidPushRsp; }
		set { _guildAddexpvalidPushRsp = value; }
	}

	/// <summary>
	/// Field 288, key bytes 0x82 0x12.
	/// </summary>
	private tortador.SCGuildRenamePushRsp _guildRenamePushRsp = null;
	[ProtoMember(288, IsRequired = false, Name = "guildRenamePushRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildRenamePushRsp guildRenamePushRsp
	{
		get { return _guildRenamePushRsp; }
		set { _guildRenamePushRsp = value; }
	}

	/// <summary>
	/// Field 340, key bytes 0xA2 0x15.
	/// </summary>
	private tortador.SCGuildPanTaoHuiStatusRsp _guildPantaohuiStatusRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(340, IsRequired = false, Name = "guildPantaohuiStatusRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildPanTaoHuiStatusRsp guildPantaohuiStatusRsp
	{
		get { return _guildPantaohuiStatusRsp; }
		set { _guildPantaohuiStatusRsp = value; }
	}

	/// <summary>
	/// Field 442, key bytes 0xD2 0x1B.
	/// </summary>
	private tortador.SCGuildFightRankInfoRsp _guildFightRankInfoRsp = null;
	[ProtoMember(442, IsRequired = false, Name = "guildFightRankInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildFightRankInfoRsp guildFightRankInfoRsp
	{
		get { return _guildFightRankInfoRsp; }
		set { _guildFightRankInfoRsp = value; }
	}

	/// <summary>
	/// Field 453, key bytes 0xAA 0x1C.
	/// </summary>
	private tortador.SCGuildCollectClosePush _guildCollectClosePush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(453, IsRequired = false, Name = "guildCollectClosePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildCollectClosePush guildCollectClosePush
	{
		get { return _guildCollectClosePush; }
		set { _guildCollectClosePush = value; }
	}

	/// <summary>
	/// Field 454, key bytes 0xB2 0x1C.
	/// </summary>
	private tortador.SCGuildCollectStatuPush _guildCollectStatuPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(454, IsRequired = false, Name = "guildCollectStatuPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildCollectStatuPush guildCollectStatuPush
	{
		get { return _guildCollectStatuPush; }
		set { _guildCollectStatuPush = value; }
	}

	/// <summary>
	/// Field 456, key bytes 0xC2 0x1C.
	/// </summary>
	private tortador.SCGuildShowCreateOptionRsp _guildShowCreateOptionRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(456, IsRequired = false, Name = "guildShowCreateOptionRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildShowCreateOptionRsp guildShowCreateOptionRsp
	{
		get { return _guildShowCreateOptionRsp; }
		set { _guildShowCreateOptionRsp = value; }
	}

	/// <summary>
	/// Field 109, key bytes 0xEA 0x06. The fish members use 109 to 111, 133 and 320.
	/// </summary>
	private tortador.SCFishDataRsp _fishDataRsp = null;
	[ProtoMember(109, IsRequired = false, Name = "fishDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCFishDataRsp fishDataRsp
	{
		get { return _fishDataRsp; }
		set { _fishDataRsp = value; }
	}

	/// <summary>
	/// Field 110, key bytes 0xF2 0x06.
	/// </summary>
	private tortador.SCFishFinishRsp _fishFinishRsp = null;
	[ProtoMember(110, IsRequired = false, Name = @"fishFinishRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCFishFinishRsp fishFinishRsp
	{
		get { return _fishFinishRsp; }
		set { _fishFinishRsp = value; }
	}

	/// <summary>
	/// Field 111, key bytes 0xFA 0x06. The property fishRefreshtargetRsp holds a
	/// SCFishRefreshtarget.
	/// </summary>
	private tortador.SCFishRefreshtarget _fishRefreshtargetRsp = null;
	[ProtoMember(111, IsRequired = false, Name = "fishRefreshtargetRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCFishRefreshtarget fishRefreshtargetRsp
	{
		get { return _fishRefreshtargetRsp; }
		set { _fishRefreshtargetRsp = value; }
	}

	/// <summary>
	/// Field 133, key bytes 0xAA 0x08.
	/// </summary>
	private tortador.SCFishGetrewardRsp _fishGetrewardRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(133, IsRequired = false, Name = @"fishGetrewardRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFishGetrewardRsp fishGetrewardRsp
	{
		get { return _fishGetrewardRsp; }
		set { _fishGetrewardRsp = value; }
	}

	/// <summary>
	/// Field 320, key bytes 0x82 0x14.
	/// </summary>
	private tortador.SCFishSweepRsp _fishSweepRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(320, IsRequired = false, Name = @"fishSweepRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFishSweepRsp fishSweepRsp
	{
		get { return _fishSweepRsp; }
		set { _fishSweepRsp = value; }
	}

	/// <summary>
	/// Field 112, key bytes 0x82 0x07.
	/// </summary>
	private tortador.SCArtifactInfoRsp _artifactInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(112, IsRequired = false, Name = @"artifactInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCArtifactInfoRsp artifactInfoRsp
	{
		get { return _artifactInfoRsp; }
		set { _artifactInfoRsp = value; }
	}

	/// <summary>
	/// Field 113, key bytes 0x8A 0x07.
	/// </summary>
	private tortador.SCArtifactRefiningRsp _artifactRefiningRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(113, IsRequired = false, Name = @"artifactRefiningRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCArtifactRefiningRsp artifactRefiningRsp
	{
		get { return _artifactRefiningRsp; }
		set { _artifactRefiningRsp = value; }
	}

	/// <summary>
	/// Field 137, key bytes 0xCA 0x08. The worldboss members use 137 to 139, 141, 149 and 154.
	/// </summary>
	private tortador.SCWorldBossInfoRsp _worldbossInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(137, IsRequired = false, Name = @"worldbossInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCWorldBossInfoRsp worldbossInfoRsp
	{
		get { return _worldbossInfoRsp; }
		set { _worldbossInfoRsp = value; }
	}

	/// <summary>
	/// Field 138, key bytes 0xD2 0x08.
	/// </summary>
	private tortador.SCWorldBossHPsynRsp _worldbossHpsynRsp = null;
	[ProtoMember(138, IsRequired = false, Name = "worldbossHpsynRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCWorldBossHPsynRsp worldbossHpsynRsp
	{
		get { return _worldbossHpsynRsp; }
		set { _worldbossHpsynRsp = value; }
	}

	/// <summary>
	/// Field 139, key bytes 0xDA 0x08.
	/// </summary>
	private tortador.SCWorldBossRankRsp _worldbossrankRsp = null;
	[ProtoMember(139, IsRequired = false, Name = "worldbossrankRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCWorldBossRankRsp worldbossrankRsp
	{
		get { return _worldbossrankRsp; }
		set { _worldbossrankRsp = value; }
	}

	/// <summary>
	/// Field 149, key bytes 0xAA 0x09. It is declared before 141 but written after the guild
	/// members at 142 to 148.
	/// </summary>
	private tortador.SCWorldBossTopRankRsp _worldbosstoprankRsp = null;
	[ProtoMember(149, IsRequired = false, Name = "worldbosstoprankRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCWorldBossTopRankRsp worldbosstoprankRsp
	{
		get { return _worldbosstoprankRsp; }
		set { _worldbosstoprankRsp = value; }
	}

	/// <summary>
	/// Field 141, key bytes 0xEA 0x08.
	/// </summary>
	private tortador.SCWorldBossEndRsp _worldbossEndRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(141, IsRequired = false, Name = @"worldbossEndRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCWorldBossEndRsp worldbossEndRsp
	{
		get { return _worldbossEndRsp; }
		set { _worldbossEndRsp = value; }
	}

	/// <summary>
	/// Field 154, key bytes 0xD2 0x09.
	/// </summary>
	private tortador.SCWorldBossStartRsp _worldbossStartRsp = null;
	[ProtoMember(154, IsRequired = false, Name = @"worldbossStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCWorldBossStartRsp worldbossStartRsp
	{
		get { return _worldbossStartRsp; }
		set { _worldbossStartRsp = value; }
	}

	/// <summary>
	/// Field 142, key bytes 0xF2 0x08.
	/// </summary>
	private tortador.SCGuildDiceDataRsp _guildDiceDataRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(142, IsRequired = false, Name = @"guildDiceDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildDiceDataRsp guildDiceDataRsp
	{
		get { return _guildDiceDataRsp; }
		set { _guildDiceDataRsp = value; }
	}

	/// <summary>
	/// Field 143, key bytes 0xFA 0x08.
	/// </summary>
	private tortador.SCGuildDiceStartRsp _guildDiceStartRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(143, IsRequired = false, Name = @"guildDiceStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildDiceStartRsp guildDiceStartRsp
	{
		get { return _guildDiceStartRsp; }
		set { _guildDiceStartRsp = value; }
	}

	/// <summary>
	/// Field 144, key bytes 0x82 0x09.
	/// </summary>
	private tortador.SCGuildDicelevelchangeRsp _guildDicelevelchangeRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(144, IsRequired = false, Name = @"guildDicelevelchangeRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildDicelevelchangeRsp guildDicelevelchangeRsp
	{
		get { return _guildDicelevelchangeRsp; }
		set { _guildDicelevelchangeRsp = value; }
	}

	/// <summary>
	/// Field 232, key bytes 0xC2 0x0E.
	/// </summary>
	private tortador.SCGuildDiceGifttimesRsp _guildDiceGifttimesRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(232, IsRequired = false, Name = @"guildDiceGifttimesRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildDiceGifttimesRsp guildDiceGifttimesRsp
	{
		get { return _guildDiceGifttimesRsp; }
		set { _guildDiceGifttimesRsp = value; }
	}

	/// <summary>
	/// Field 145, key bytes 0x8A 0x09. The guildPworld members use 145 to 148 and 151 to 153 and
	/// 156, and guildZlpInfoRsp at 150 sits among them.
	/// </summary>
	private tortador.SCGuildPworldDataRsp _guildPworldDataRsp = null;
	[ProtoMember(145, IsRequired = false, Name = @"guildPworldDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildPworldDataRsp guildPworldDataRsp
	{
		get { return _guildPworldDataRsp; }
		set { _guildPworldDataRsp = value; }
	}

	/// <summary>
	/// Field 146, key bytes 0x92 0x09.
	/// </summary>
	private tortador.SCGuildPworldFinishRsp _guildPworldFinishRsp = null;
	[ProtoMember(146, IsRequired = false, Name = @"guildPworldFinishRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildPworldFinishRsp guildPworldFinishRsp
	{
		get { return _guildPworldFinishRsp; }
		set { _guildPworldFinishRsp = value; }
	}

	/// <summary>
	/// Field 147, key bytes 0x9A 0x09.
	/// </summary>
	private tortador.SCGuildPworldRankRsp _guildPworldRankRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(147, IsRequired = false, Name = @"guildPworldRankRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildPworldRankRsp guildPworldRankRsp
	{
		get { return _guildPworldRankRsp; }
		set { _guildPworldRankRsp = value; }
	}

	/// <summary>
	/// Field 148, key bytes 0xA2 0x09.
	/// </summary>
	private tortador.SCGuildPworldSchedulePushRsp _guildPworldSchedulePushRsp = null;
	[ProtoMember(148, IsRequired = false, Name = @"guildPworldSchedulePushRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildPworldSchedulePushRsp guildPworldSchedulePushRsp
	{
		get { return _guildPworldSchedulePushRsp; }
		set { _guildPworldSchedulePushRsp = value; }
	}

	/// <summary>
	/// Field 152, key bytes 0xC2 0x09. It is declared before 151, which does not change the write
	/// order.
	/// </summary>
	private tortador.SCGuildPworldResetcityPushRsp _guildPworldResetcityPushRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(152, IsRequired = false, Name = @"guildPworldResetcityPushRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildPworldResetcityPushRsp guildPworldResetcityPushRsp
	{
		get { return _guildPworldResetcityPushRsp; }
		set { _guildPworldResetcityPushRsp = value; }
	}

	/// <summary>
	/// Field 151, key bytes 0xBA 0x09.
	/// </summary>
	private tortador.SCGuildPworldOpencityRsp _guildPworldOpencityRsp = null;
	[ProtoMember(151, IsRequired = false, Name = @"guildPworldOpencityRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildPworldOpencityRsp guildPworldOpencityRsp
	{
		get { return _guildPworldOpencityRsp; }
		set { _guildPworldOpencityRsp = value; }
	}

	/// <summary>
	/// Field 153, key bytes 0xCA 0x09.
	/// </summary>
	private tortador.SCGuildPworldStartPushRsp _guildPworldStartPushRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(153, IsRequired = false, Name = @"guildPworldStartPushRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildPworldStartPushRsp guildPworldStartPushRsp
	{
		get { return _guildPworldStartPushRsp; }
		set { _guildPworldStartPushRsp = value; }
	}

	/// <summary>
	/// Field 156, key bytes 0xE2 0x09.
	/// </summary>
	private tortador.SCGuildPworldStartRsp _guildPworldStartRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(156, IsRequired = false, Name = @"guildPworldStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildPworldStartRsp guildPworldStartRsp
	{
		get { return _guildPworldStartRsp; }
		set { _guildPworldStartRsp = value; }
	}

	/// <summary>
	/// Field 150, key bytes 0xB2 0x09.
	/// </summary>
	private tortador.SCGuildZlpInfoRsp _guildZlpInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(150, IsRequired = false, Name = @"guildZlpInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildZlpInfoRsp guildZlpInfoRsp
	{
		get { return _guildZlpInfoRsp; }
		set { _guildZlpInfoRsp = value; }
	}

	/// <summary>
	/// Field 158, key bytes 0xF2 0x09.
	/// </summary>
	private tortador.SCGuildMineDataRsp _guildMineDataRsp = null;
	[ProtoMember(158, IsRequired = false, Name = "guildMineDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildMineDataRsp guildMineDataRsp
	{
		get { return _guildMineDataRsp; }
		set { _guildMineDataRsp = value; }
	}

	/// <summary>
	/// Field 159, key bytes 0xFA 0x09.
	/// </summary>
	private tortador.SCGuildMineStartRsp _guildMineStartRsp = null;
	[ProtoMember(159, IsRequired = false, Name = "guildMineStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildMineStartRsp guildMineStartRsp
	{
		get { return _guildMineStartRsp; }
		set { _guildMineStartRsp = value; }
	}

	/// <summary>
	/// Field 160, key bytes 0x82 0x0A.
	/// </summary>
	private tortador.SCGuildMineColorfulstonePushRsp _guildMineColorfulstonePushRsp = null;
	[ProtoMember(160, IsRequired = false, Name = @"guildMineColorfulstonePushRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildMineColorfulstonePushRsp guildMineColorfulstonePushRsp
	{
		get { return _guildMineColorfulstonePushRsp; }
		set { _guildMineColorfulstonePushRsp = value; }
	}

	/// <summary>
	/// Field 161, key bytes 0x8A 0x0A.
	/// </summary>
	private tortador.SCGemInfoRsp _gemInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(161, IsRequired = false, Name = @"gemInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGemInfoRsp gemInfoRsp
	{
		get { return _gemInfoRsp; }
		set { _gemInfoRsp = value; }
	}

	/// <summary>
	/// Field 178, key bytes 0x92 0x0B. The sendflowers members use 178, 179 and 185, and the
	/// phalanx members take 180 to 184 between them.
	/// </summary>
	private tortador.SCSendflowersDataRsp _sendflowersDataRsp = null;
	[ProtoMember(178, IsRequired = false, Name = @"sendflowersDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCSendflowersDataRsp sendflowersDataRsp
	{
		get { return _sendflowersDataRsp; }
		set { _sendflowersDataRsp = value; }
	}

	/// <summary>
	/// Field 179, key bytes 0x9A 0x0B.
	/// </summary>
	private tortador.SCSendflowersReceivePushRsp _sendflowersReceivePushRsp = null;
	[ProtoMember(179, IsRequired = false, Name = @"sendflowersReceivePushRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCSendflowersReceivePushRsp sendflowersReceivePushRsp
	{
		get { return _sendflowersReceivePushRsp; }
		set { _sendflowersReceivePushRsp = value; }
	}

	/// <summary>
	/// Field 185, key bytes 0xCA 0x0B.
	/// </summary>
	private tortador.SCSendflowersOppreceiveRsp _sendflowersOppreceiveRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(185, IsRequired = false, Name = @"sendflowersOppreceiveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCSendflowersOppreceiveRsp sendflowersOppreceiveRsp
	{
		get { return _sendflowersOppreceiveRsp; }
		set { _sendflowersOppreceiveRsp = value; }
	}

	/// <summary>
	/// Field 180, key bytes 0xA2 0x0B.
	/// </summary>
	private tortador.SCPhalanxDataRsp _phalanxDataRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(180, IsRequired = false, Name = @"phalanxDataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPhalanxDataRsp phalanxDataRsp
	{
		get { return _phalanxDataRsp; }
		set { _phalanxDataRsp = value; }
	}

	/// <summary>
	/// Field 181, key bytes 0xAA 0x0B.
	/// </summary>
	private tortador.SCPhalanxLevelUpRsp _phalanxLevelUpRsp = null;
	[ProtoMember(181, IsRequired = false, Name = @"phalanxLevelUpRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPhalanxLevelUpRsp phalanxLevelUpRsp
	{
		get { return _phalanxLevelUpRsp; }
		set { _phalanxLevelUpRsp = value; }
	}

	/// <summary>
	/// Field 182, key bytes 0xB2 0x0B.
	/// </summary>
	private tortador.SCPhalanxSpaceUpRsp _phalanxSpaceUpRsp = null;
	[ProtoMember(182, IsRequired = false, Name = @"phalanxSpaceUpRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPhalanxSpaceUpRsp phalanxSpaceUpRsp
	{
		get { return _phalanxSpaceUpRsp; }
		set { _phalanxSpaceUpRsp = value; }
	}

	/// <summary>
	/// Field 183, key bytes 0xBA 0x0B.
	/// </summary>
	private tortador.SCPhalanxSetCardRsp _phalanxSetCardRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(183, IsRequired = false, Name = @"phalanxSetCardRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPhalanxSetCardRsp phalanxSetCardRsp
	{
		get { return _phalanxSetCardRsp; }
		set { _phalanxSetCardRsp = value; }
	}

	/// <summary>
	/// Field 184, key bytes 0xC2 0x0B.
	/// </summary>
	private tortador.SCPhalanxAutoSpaceUpRsp _phalanxAutoSpaceUpRsp = null;
	[ProtoMember(184, IsRequired = false, Name = @"phalanxAutoSpaceUpRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPhalanxAutoSpaceUpRsp phalanxAutoSpaceUpRsp
	{
		get { return _phalanxAutoSpaceUpRsp; }
		set { _phalanxAutoSpaceUpRsp = value; }
	}

	/// <summary>
	/// Field 200, key bytes 0xC2 0x0C. The tworld members run from 200 to 222 with gaps, plus 228;
	/// the odd gaps such as 204 and 206 have no member here.
	/// </summary>
	private tortador.SCTWorldRoomList _tworldRoomListRsp = null;
	[ProtoMember(200, IsRequired = false, Name = @"tworldRoomListRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTWorldRoomList tworldRoomListRsp
	{
		get { return _tworldRoomListRsp; }
		set { _tworldRoomListRsp = value; }
	}

	/// <summary>
	/// Field 201, key bytes 0xCA 0x0C.
	/// </summary>
	private tortador.SCTWorldRoomCreate _tworldRoomCreateRsp = null;
	[ProtoMember(201, IsRequired = false, Name = @"tworldRoomCreateRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTWorldRoomCreate tworldRoomCreateRsp
	{
		get { return _tworldRoomCreateRsp; }
		set { _tworldRoomCreateRsp = value; }
	}

	/// <summary>
	/// Field 202, key bytes 0xD2 0x0C.
	/// </summary>
	private tortador.SCTWorldRoomJoin _tworldRoomJoinRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(202, IsRequired = false, Name = @"tworldRoomJoinRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldRoomJoin tworldRoomJoinRsp
	{
		get { return _tworldRoomJoinRsp; }
		set { _tworldRoomJoinRsp = value; }
	}

	/// <summary>
	/// Field 203, key bytes 0xDA 0x0C.
	/// </summary>
	private tortador.SCTWorldRoomJoinPush _tworldRoomJoinPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(203, IsRequired = false, Name = @"tworldRoomJoinPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldRoomJoinPush tworldRoomJoinPush
	{
		get { return _tworldRoomJoinPush; }
		set { _tworldRoomJoinPush = value; }
	}

	/// <summary>
	/// Field 205, key bytes 0xEA 0x0C.
	/// </summary>
	private tortador.SCTWorldRoomLeavePush _tworldRoomLeavePush = null;
	[ProtoMember(205, IsRequired = false, Name = @"tworldRoomLeavePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTWorldRoomLeavePush tworldRoomLeavePush
	{
		get { return _tworldRoomLeavePush; }
		set { _tworldRoomLeavePush = value; }
	}

	/// <summary>
	/// Field 207, key bytes 0xFA 0x0C.
	/// </summary>
	private tortador.SCTWorldRoomInvitePush _tworldRoomInvitePush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(207, IsRequired = false, Name = @"tworldRoomInvitePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldRoomInvitePush tworldRoomInvitePush
	{
		get { return _tworldRoomInvitePush; }
		set { _tworldRoomInvitePush = value; }
	}

	/// <summary>
	/// Field 208, key bytes 0x82 0x0D. 208 = 13 * 16, so the second byte moves to 0x0D and the
	/// first resets to 0x82.
	/// </summary>
	private tortador.SCTWorldRoomReplyPush _tworldRoomReplyPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(208, IsRequired = false, Name = @"tworldRoomReplyPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldRoomReplyPush tworldRoomReplyPush
	{
		get { return _tworldRoomReplyPush; }
		set { _tworldRoomReplyPush = value; }
	}

	/// <summary>
	/// Field 210, key bytes 0x92 0x0D.
	/// </summary>
	private tortador.SCTWorldRoomInviteWorldPush _tworldRoomInviteWorldPush = null;
	[ProtoMember(210, IsRequired = false, Name = @"tworldRoomInviteWorldPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTWorldRoomInviteWorldPush tworldRoomInviteWorldPush
	{
		get { return _tworldRoomInviteWorldPush; }
		set { _tworldRoomInviteWorldPush = value; }
	}

	/// <summary>
	/// Field 212, key bytes 0xA2 0x0D.
	/// </summary>
	private tortador.SCTWorldRoomReadyPush _tworldRoomReadyPush = null;
	[ProtoMember(212, IsRequired = false, Name = @"tworldRoomReadyPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTWorldRoomReadyPush tworldRoomReadyPush
	{
		get { return _tworldRoomReadyPush; }
		set { _tworldRoomReadyPush = value; }
	}

	/// <summary>
	/// Field 214, key bytes 0xB2 0x0D.
	/// </summary>
	private tortador.SCTWorldRoomChatPush _tworldRoomChatPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(214, IsRequired = false, Name = @"tworldRoomChatPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldRoomChatPush tworldRoomChatPush
	{
		get { return _tworldRoomChatPush; }
		set { _tworldRoomChatPush = value; }
	}

	/// <summary>
	/// Field 215, key bytes 0xBA 0x0D. The property tworldAddRewardRsp holds a SCTWorldAddReward.
	/// </summary>
	private tortador.SCTWorldAddReward _tworldAddRewardRsp = null;
	[ProtoMember(215, IsRequired = false, Name = @"tworldAddRewardRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTWorldAddReward tworldAddRewardRsp
	{
		get { return _tworldAddRewardRsp; }
		set { _tworldAddRewardRsp = value; }
	}

	/// <summary>
	/// Field 216, key bytes 0xC2 0x0D.
	/// </summary>
	private tortador.SCTWorldAddRewardPush _tworldAddRewardPush = null;
	[ProtoMember(216, IsRequired = false, Name = @"tworldAddRewardPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTWorldAddRewardPush tworldAddRewardPush
	{
		get { return _tworldAddRewardPush; }
		set { _tworldAddRewardPush = value; }
	}

	/// <summary>
	/// Field 217, key bytes 0xCA 0x0D.
	/// </summary>
	private tortador.SCTWorldStart _tworldStartRsp = null;
	[ProtoMember(217, IsRequired = false, Name = @"tworldStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue(null)]
	public tortador.SCTWorldStart tworldStartRsp
	{
		get { return _tworldStartRsp; }
		set { _tworldStartRsp = value; }
	}

	/// <summary>
	/// Field 218, key bytes 0xD2 0x0D.
	/// </summary>
	private tortador.SCTWorldStartPush _tworldStartPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(218, IsRequired = false, Name = @"tworldStartPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldStartPush tworldStartPush
	{
		get { return _tworldStartPush; }
		set { _tworldStartPush = value; }
	}

	/// <summary>
	/// Field 219, key bytes 0xDA 0x0D.
	/// </summary>
	private tortador.SCTWorldLoaded _tworldLoadedRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(219, IsRequired = false, Name = @"tworldLoadedRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldLoaded tworldLoadedRsp
	{
		get { return _tworldLoadedRsp; }
		set { _tworldLoadedRsp = value; }
	}

	/// <summary>
	/// Field 220, key bytes 0xE2 0x0D.
	/// </summary>
	private tortador.SCTWorldLoadedPush _tworldLoadedPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(220, IsRequired = false, Name = @"tworldLoadedPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldLoadedPush tworldLoadedPush
	{
		get { return _tworldLoadedPush; }
		set { _tworldLoadedPush = value; }
	}

	/// <summary>
	/// Field 221, key bytes 0xEA 0x0D.
	/// </summary>
	private tortador.SCTWorldSync _tworldSyncRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(221, IsRequired = false, Name = @"tworldSyncRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldSync tworldSyncRsp
	{
		get { return _tworldSyncRsp; }
		set { _tworldSyncRsp = value; }
	}

	/// <summary>
	/// Field 222, key bytes 0xF2 0x0D.
	/// </summary>
	private tortador.SCTWorldSyncPush _tworldSyncPush = null;
	[ProtoMember(222, IsRequired = false, Name = @"tworldSyncPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTWorldSyncPush tworldSyncPush
	{
		get { return _tworldSyncPush; }
		set { _tworldSyncPush = value; }
	}

	/// <summary>
	/// Field 228, key bytes 0xA2 0x0E.
	/// </summary>
	private tortador.SCTWorldLoadingTimeout _tworldLoadingTimeout = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(228, IsRequired = false, Name = @"tworldLoadingTimeout", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTWorldLoadingTimeout tworldLoadingTimeout
	{
		get { return _tworldLoadingTimeout; }
		set { _tworldLoadingTimeout = value; }
	}

	/// <summary>
	/// Field 233, key bytes 0xCA 0x0E. The gwarSiege members use 233, 236 to 238, 241 to 243, 283,
	/// 285 and 335.
	/// </summary>
	private tortador.SCGWarSiegeEnter _gwarSiegeEnterRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(233, IsRequired = false, Name = @"gwarSiegeEnterRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarSiegeEnter gwarSiegeEnterRsp
	{
		get { return _gwarSiegeEnterRsp; }
		set { _gwarSiegeEnterRsp = value; }
	}

	/// <summary>
	/// Field 236, key bytes 0xE2 0x0E.
	/// </summary>
	private tortador.SCGWarSiegeInspirePush _gwarSiegeInspirePush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(236, IsRequired = false, Name = @"gwarSiegeInspirePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarSiegeInspirePush gwarSiegeInspirePush
	{
		get { return _gwarSiegeInspirePush; }
		set { _gwarSiegeInspirePush = value; }
	}

	/// <summary>
	/// Field 237, key bytes 0xEA 0x0E.
	/// </summary>
	private tortador.SCGWarSiegeStart _gwarSiegeStartRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(237, IsRequired = false, Name = @"gwarSiegeStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarSiegeStart gwarSiegeStartRsp
	{
		get { return _gwarSiegeStartRsp; }
		set { _gwarSiegeStartRsp = value; }
	}

	/// <summary>
	/// Field 238, key bytes 0xF2 0x0E.
	/// </summary>
	private tortador.SCGWarSiegeSync _gwarSiegeSyncRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(238, IsRequired = false, Name = @"gwarSiegeSyncRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarSiegeSync gwarSiegeSyncRsp
	{
		get { return _gwarSiegeSyncRsp; }
		set { _gwarSiegeSyncRsp = value; }
	}

	/// <summary>
	/// Field 241, key bytes 0x8A 0x0F. The property gwarSiegeVictoryPush holds a
	/// SCGWarSiegeVictory.
	/// </summary>
	private tortador.SCGWarSiegeVictory _gwarSiegeVictoryPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(241, IsRequired = false, Name = @"gwarSiegeVictoryPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarSiegeVictory gwarSiegeVictoryPush
	{
		get { return _gwarSiegeVictoryPush; }
		set { _gwarSiegeVictoryPush = value; }
	}

	/// <summary>
	/// Field 242, key bytes 0x92 0x0F.
	/// </summary>
	private tortador.SCGWarSiegeRank _gwarSiegeRankRsp = null;
	[ProtoMember(242, IsRequired = false, Name = @"gwarSiegeRankRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGWarSiegeRank gwarSiegeRankRsp
	{
		get { return _gwarSiegeRankRsp; }
		set { _gwarSiegeRankRsp = value; }
	}

	/// <summary>
	/// Field 243, key bytes 0x9A 0x0F.
	/// </summary>
	private tortador.SCGWarSiegeGRank _gwarSiegeGRankRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(243, IsRequired = false, Name = @"gwarSiegeGRankRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarSiegeGRank gwarSiegeGRankRsp
	{
		get { return _gwarSiegeGRankRsp; }
		set { _gwarSiegeGRankRsp = value; }
	}

	/// <summary>
	/// Field 283, key bytes 0xDA 0x11.
	/// </summary>
	private tortador.SCGWarSiegeGTop _gwarSiegeGTopPush = null;
	[ProtoMember(283, IsRequired = false, Name = "gwarSiegeGTopPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGWarSiegeGTop gwarSiegeGTopPush
	{
		get { return _gwarSiegeGTopPush; }
		set { _gwarSiegeGTopPush = value; }
	}

	/// <summary>
	/// Field 285, key bytes 0xEA 0x11.
	/// </summary>
	private tortador.SCGWarSiegeRoleNum _gwarSiegeRoleNum = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(285, IsRequired = false, Name = @"gwarSiegeRoleNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarSiegeRoleNum gwarSiegeRoleNum
	{
		get { return _gwarSiegeRoleNum; }
		set { _gwarSiegeRoleNum = value; }
	}

	/// <summary>
	/// Field 335, key bytes 0xFA 0x14.
	/// </summary>
	private tortador.SCGWarSiegeHarmTimes _gwarSiegeHarmTimes = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(335, IsRequired = false, Name = @"gwarSiegeHarmTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarSiegeHarmTimes gwarSiegeHarmTimes
	{
		get { return _gwarSiegeHarmTimes; }
		set { _gwarSiegeHarmTimes = value; }
	}

	/// <summary>
	/// Field 266, key bytes 0xD2 0x10. The gwarDuel members run from 266 to 275, then use 278 and
	/// 286, with gwarGMTimeRep at 280.
	/// </summary>
	private tortador.SCGWarDuelFinalist _gwarDuelFinalistRsp = null;
	[ProtoMember(266, IsRequired = false, Name = @"gwarDuelFinalistRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGWarDuelFinalist gwarDuelFinalistRsp
	{
		get { return _gwarDuelFinalistRsp; }
		set { _gwarDuelFinalistRsp = value; }
	}

	/// <summary>
	/// Field 267, key bytes 0xDA 0x10.
	/// </summary>
	private tortador.SCGWarDuelCanEnter _gwarDuelCanEnterRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(267, IsRequired = false, Name = @"gwarDuelCanEnterRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarDuelCanEnter gwarDuelCanEnterRsp
	{
		get { return _gwarDuelCanEnterRsp; }
		set { _gwarDuelCanEnterRsp = value; }
	}

	/// <summary>
	/// Field 268, key bytes 0xE2 0x10.
	/// </summary>
	private tortador.SCGWarDuelEnter _gwarDuelEnterRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(268, IsRequired = false, Name = @"gwarDuelEnterRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarDuelEnter gwarDuelEnterRsp
	{
		get { return _gwarDuelEnterRsp; }
		set { _gwarDuelEnterRsp = value; }
	}

	/// <summary>
	/// Field 269, key bytes 0xEA 0x10.
	/// </summary>
	private tortador.SCGWarDuelLeave _gwarDuelLeaveRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(269, IsRequired = false, Name = @"gwarDuelLeaveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarDuelLeave gwarDuelLeaveRsp
	{
		get { return _gwarDuelLeaveRsp; }
		set { _gwarDuelLeaveRsp = value; }
	}

	/// <summary>
	/// Field 270, key bytes 0xF2 0x10.
	/// </summary>
	private tortador.SCGWarDuelGetOpponents _gwarDuelGetOpponentsRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(270, IsRequired = false, Name = @"gwarDuelGetOpponentsRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarDuelGetOpponents gwarDuelGetOpponentsRsp
	{
		get { return _gwarDuelGetOpponentsRsp; }
		set { _gwarDuelGetOpponentsRsp = value; }
	}

	/// <summary>
	/// Field 271, key bytes 0xFA 0x10.
	/// </summary>
	private tortador.SCGWarDuelFightOver _gwarDuelFightOverRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(271, IsRequired = false, Name = @"gwarDuelFightOverRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarDuelFightOver gwarDuelFightOverRsp
	{
		get { return _gwarDuelFightOverRsp; }
		set { _gwarDuelFightOverRsp = value; }
	}

	/// <summary>
	/// Field 272, key bytes 0x82 0x11.
	/// </summary>
	private tortador.SCGWarDuelFightPush _gwarDuelFightPush = null;
	[ProtoMember(272, IsRequired = false, Name = @"gwarDuelFightPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGWarDuelFightPush gwarDuelFightPush
	{
		get { return _gwarDuelFightPush; }
		set { _gwarDuelFightPush = value; }
	}

	/// <summary>
	/// Field 273, key bytes 0x8A 0x11.
	/// </summary>
	private tortador.SCGWarDuelRoundRst _gwarDuelRoundRstRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(273, IsRequired = false, Name = @"gwarDuelRoundRstRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarDuelRoundRst gwarDuelRoundRstRsp
	{
		get { return _gwarDuelRoundRstRsp; }
		set { _gwarDuelRoundRstRsp = value; }
	}

	/// <summary>
	/// Field 274, key bytes 0x92 0x11.
	/// </summary>
	private tortador.SCGWarDuelStatus _gwarDuelStatusRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(274, IsRequired = false, Name = @"gwarDuelStatusRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarDuelStatus gwarDuelStatusRsp
	{
		get { return _gwarDuelStatusRsp; }
		set { _gwarDuelStatusRsp = value; }
	}

	/// <summary>
	/// Field 275, key bytes 0x9A 0x11.
	/// </summary>
	private tortador.SCGWarDuelResult _gwarDuelResultRep = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(275, IsRequired = false, Name = @"gwarDuelResultRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarDuelResult gwarDuelResultRep
	{
		get { return _gwarDuelResultRep; }
		set { _gwarDuelResultRep = value; }
	}

	/// <summary>
	/// Field 278, key bytes 0xB2 0x11.
	/// </summary>
	private tortador.SCGWarDuelPairs _gwarDuelPairsRep = null;
	[ProtoMember(278, IsRequired = false, Name = @"gwarDuelPairsRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGWarDuelPairs gwarDuelPairsRep
	{
		get { return _gwarDuelPairsRep; }
		set { _gwarDuelPairsRep = value; }
	}

	/// <summary>
	/// Field 280, key bytes 0xC2 0x11.
	/// </summary>
	private tortador.SCGWarGMTime _gwarGMTimeRep = null;
	[ProtoMember(280, IsRequired = false, Name = @"gwarGMTimeRep", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGWarGMTime gwarGMTimeRep
	{
		get { return _gwarGMTimeRep; }
		set { _gwarGMTimeRep = value; }
	}

	/// <summary>
	/// Field 286, key bytes 0xF2 0x11.
	/// </summary>
	private tortador.SCGWarDuelRoleNum _gwarDuelRoleNum = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(286, IsRequired = false, Name = @"gwarDuelRoleNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGWarDuelRoleNum gwarDuelRoleNum
	{
		get { return _gwarDuelRoleNum; }
		set { _gwarDuelRoleNum = value; }
	}

	/// <summary>
	/// Field 244, key bytes 0xA2 0x0F. The equip members use 244 to 246, 249 to 251, 282, 291, 341,
	/// 403 and 404.
	/// </summary>
	private tortador.SCEquipInfoRsp _equipInfoRsp = null;
	[ProtoMember(244, IsRequired = false, Name = @"equipInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCEquipInfoRsp equipInfoRsp
	{
		get { return _equipInfoRsp; }
		set { _equipInfoRsp = value; }
	}

	/// <summary>
	/// Field 282, key bytes 0xD2 0x11. It is declared between 244 and 245 but written after field
	/// 281.
	/// </summary>
	private tortador.SCEquipInfoPush _equipInfoPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(282, IsRequired = false, Name = @"equipInfoPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEquipInfoPush equipInfoPush
	{
		get { return _equipInfoPush; }
		set { _equipInfoPush = value; }
	}

	/// <summary>
	/// Field 245, key bytes 0xAA 0x0F.
	/// </summary>
	private tortador.SCEquipCaseIdRsp _equipCaseIdRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(245, IsRequired = false, Name = @"equipCaseIdRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEquipCaseIdRsp equipCaseIdRsp
	{
		get { return _equipCaseIdRsp; }
		set { _equipCaseIdRsp = value; }
	}

	/// <summary>
	/// Field 246, key bytes 0xB2 0x0F.
	/// </summary>
	private tortador.SCEquipGetPush _equipGetPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(246, IsRequired = false, Name = @"equipGetPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEquipGetPush equipGetPush
	{
		get { return _equipGetPush; }
		set { _equipGetPush = value; }
	}

	/// <summary>
	/// Field 249, key bytes 0xCA 0x0F.
	/// </summary>
	private tortador.SCEquipStrengthRsp _equipStrengthRsp = null;
	[ProtoMember(249, IsRequired = false, Name = @"equipStrengthRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCEquipStrengthRsp equipStrengthRsp
	{
		get { return _equipStrengthRsp; }
		set { _equipStrengthRsp = value; }
	}

	/// <summary>
	/// Field 250, key bytes 0xD2 0x0F.
	/// </summary>
	private tortador.SCEquipAwakeRsp _equipAwakeRsp = null;
	[ProtoMember(250, IsRequired = false, Name = @"equipAwakeRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCEquipAwakeRsp equipAwakeRsp
	{
		get { return _equipAwakeRsp; }
		set { _equipAwakeRsp = value; }
	}

	/// <summary>
	/// Field 251, key bytes 0xDA 0x0F.
	/// </summary>
	private tortador.SCWeaponDiscountRsp _weaponDiscountRsp = null;
	[ProtoMember(251, IsRequired = false, Name = "weaponDiscountRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCWeaponDiscountRsp weaponDiscountRsp
	{
		get { return _weaponDiscountRsp; }
		set { _weaponDiscountRsp = value; }
	}

	/// <summary>
	/// Field 291, key bytes 0x9A 0x12.
	/// </summary>
	private tortador.SCEquipResolveRsp _equipResolveRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(291, IsRequired = false, Name = @"equipResolveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEquipResolveRsp equipResolveRsp
	{
		get { return _equipResolveRsp; }
		set { _equipResolveRsp = value; }
	}

	/// <summary>
	/// Field 341, key bytes 0xAA 0x15.
	/// </summary>
	private tortador.SCEquipAdvanceRsp _equipAdvanceRsp = null;
	[ProtoMember(341, IsRequired = false, Name = @"equipAdvanceRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCEquipAdvanceRsp equipAdvanceRsp
	{
		get { return _equipAdvanceRsp; }
		set { _equipAdvanceRsp = value; }
	}

	/// <summary>
	/// Field 403, key bytes 0x9A 0x19.
	/// </summary>
	private tortador.SCEquipEquipsRsp _equipEquipsRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(403, IsRequired = false, Name = @"equipEquipsRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEquipEquipsRsp equipEquipsRsp
	{
		get { return _equipEquipsRsp; }
		set { _equipEquipsRsp = value; }
	}

	/// <summary>
	/// Field 404, key bytes 0xA2 0x19.
	/// </summary>
	private tortador.SCEquipPromotionRsp _equipPromotionRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(404, IsRequired = false, Name = @"equipPromotionRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEquipPromotionRsp equipPromotionRsp
	{
		get { return _equipPromotionRsp; }
		set { _equipPromotionRsp = value; }
	}

	/// <summary>
	/// Field 10001 is above 2047, so its key needs three varint bytes: (10001 &lt;&lt; 3) | 2 =
	/// 80010 is 0x8A 0xF1 0x04. The PVP and challenge numbers stay outside 19000 to 19999, the
	/// range the protobuf specification reserves.
	/// </summary>
	private tortador.SCPVPRoomServerRsp _PVPRoomServerRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(10001, IsRequired = false, Name = @"PVPRoomServerRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVPRoomServerRsp PVPRoomServerRsp
	{
		get { return _PVPRoomServerRsp; }
		set { _PVPRoomServerRsp = value; }
	}

	/// <summary>
	/// Field 10002, key bytes 0x92 0xF1 0x04. Only the first byte changes from 10001, because both
	/// numbers share 10002 &gt;&gt; 4 = 625.
	/// </summary>
	private tortador.SCPVPRoomListRsp _PVPRoomListRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(10002, IsRequired = false, Name = @"PVPRoomListRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVPRoomListRsp PVPRoomListRsp
	{
		get { return _PVPRoomListRsp; }
		set { _PVPRoomListRsp = value; }
	}

	/// <summary>
	/// Field 10003, key bytes 0x9A 0xF1 0x04.
	/// </summary>
	private tortador.SCPVPRoomCreateRsp _PVPRoomCreateRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(10003, IsRequired = false, Name = @"PVPRoomCreateRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVPRoomCreateRsp PVPRoomCreateRsp
	{
		get { return _PVPRoomCreateRsp; }
		set { _PVPRoomCreateRsp = value; }
	}

	/// <summary>
	/// Field 10005, key bytes 0xAA 0xF1 0x04. Number 10004 has no member here.
	/// </summary>
	private tortador.SCPVPChanllengePush _PVPChanllengePush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(10005, IsRequired = false, Name = @"PVPChanllengePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVPChanllengePush PVPChanllengePush
	{
		get { return _PVPChanllengePush; }
		set { _PVPChanllengePush = value; }
	}

	/// <summary>
	/// Field 10006, key bytes 0xB2 0xF1 0x04.
	/// </summary>
	private tortador.SCPVPChanllengeReply _PVPChanllengeReply = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(10006, IsRequired = false, Name = @"PVPChanllengeReply", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVPChanllengeReply PVPChanllengeReply
	{
		get { return _PVPChanllengeReply; }
		set { _PVPChanllengeReply = value; }
	}

	/// <summary>
	/// Field 10007, key bytes 0xBA 0xF1 0x04.
	/// </summary>
	private tortador.SCPVPChanllengeAccepted _PVPChanllengeAccepted = null;
	[ProtoMember(10007, IsRequired = false, Name = @"PVPChanllengeAccepted", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPVPChanllengeAccepted PVPChanllengeAccepted
	{
		get { return _PVPChanllengeAccepted; }
		set { _PVPChanllengeAccepted = value; }
	}

	/// <summary>
	/// Field 10008, key bytes 0xC2 0xF1 0x04. The property PVPChanllengeReject holds a
	/// SCPVPChanllengeRejected, and only the type decides parsing.
	/// </summary>
	private tortador.SCPVPChanllengeRejected _PVPChanllengeReject = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(10008, IsRequired = false, Name = @"PVPChanllengeReject", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVPChanllengeRejected PVPChanllengeReject
	{
		get { return _PVPChanllengeReject; }
		set { _PVPChanllengeReject = value; }
	}

	/// <summary>
	/// Field 11001, key bytes 0xCA 0xAF 0x05. 11001 &gt;&gt; 4 = 687, whose low seven bits 47 give
	/// 0xAF, and 11001 &gt;&gt; 11 = 5 gives the last byte.
	/// </summary>
	private tortador.SCChanllengeMove _chanllengeMove = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(11001, IsRequired = false, Name = @"chanllengeMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeMove chanllengeMove
	{
		get { return _chanllengeMove; }
		set { _chanllengeMove = value; }
	}

	/// <summary>
	/// Field 11002, key bytes 0xD2 0xAF 0x05.
	/// </summary>
	private tortador.SCChanllengeInput _chanllengeInput = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(11002, IsRequired = false, Name = @"chanllengeInput", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeInput chanllengeInput
	{
		get { return _chanllengeInput; }
		set { _chanllengeInput = value; }
	}

	/// <summary>
	/// Field 11003, key bytes 0xDA 0xAF 0x05.
	/// </summary>
	private tortador.SCChanllengeBuff _chanllengeBuff = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(11003, IsRequired = false, Name = @"chanllengeBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeBuff chanllengeBuff
	{
		get { return _chanllengeBuff; }
		set { _chanllengeBuff = value; }
	}

	/// <summary>
	/// Field 11005, key bytes 0xEA 0xAF 0x05. Number 11004 has no member here.
	/// </summary>
	private tortador.SCChanllengeReady _chanllengeReady = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(11005, IsRequired = false, Name = @"chanllengeReady", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeReady chanllengeReady
	{
		get { return _chanllengeReady; }
		set { _chanllengeReady = value; }
	}

	/// <summary>
	/// Field 11006, key bytes 0xF2 0xAF 0x05.
	/// </summary>
	private tortador.SCChanllengeReadyPush _chanllengeReadyPush = null;
	[ProtoMember(11006, IsRequired = false, Name = @"chanllengeReadyPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCChanllengeReadyPush chanllengeReadyPush
	{
		get { return _chanllengeReadyPush; }
		set { _chanllengeReadyPush = value; }
	}

	/// <summary>
	/// Field 11007, key bytes 0xFA 0xAF 0x05.
	/// </summary>
	private tortador.SCChanllengeBuffChangedAttr _chanllengeBuffChangedAttr = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(11007, IsRequired = false, Name = @"chanllengeBuffChangedAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeBuffChangedAttr chanllengeBuffChangedAttr
	{
		get { return _chanllengeBuffChangedAttr; }
		set { _chanllengeBuffChangedAttr = value; }
	}

	/// <summary>
	/// Field 11008, key bytes 0x82 0xB0 0x05. 11008 = 688 * 16, so the middle byte steps from 0xAF
	/// to 0xB0.
	/// </summary>
	private tortador.SCChanllengeBuffChanged _chanllengeBuffChanged = null;
	[ProtoMember(11008, IsRequired = false, Name = @"chanllengeBuffChanged", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCChanllengeBuffChanged chanllengeBuffChanged
	{
		get { return _chanllengeBuffChanged; }
		set { _chanllengeBuffChanged = value; }
	}

	/// <summary>
	/// Field 11009, key bytes 0x8A 0xB0 0x05.
	/// </summary>
	private tortador.SCChanllengeNormalAttackDamage _chanllengeNormalAttackDamage = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(11009, IsRequired = false, Name = @"chanllengeNormalAttackDamage", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeNormalAttackDamage chanllengeNormalAttackDamage
	{
		get { return _chanllengeNormalAttackDamage; }
		set { _chanllengeNormalAttackDamage = value; }
	}

	/// <summary>
	/// Field 11010, key bytes 0x92 0xB0 0x05.
	/// </summary>
	private tortador.SCChanllengeNormalAttack _chanllengeNormalAttack = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(11010, IsRequired = false, Name = @"chanllengeNormalAttack", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeNormalAttack chanllengeNormalAttack
	{
		get { return _chanllengeNormalAttack; }
		set { _chanllengeNormalAttack = value; }
	}

	/// <summary>
	/// Field 11011, key bytes 0x9A 0xB0 0x05.
	/// </summary>
	private tortador.SCChanllengeQuitPush _chanllengeQuitPush = null;
	[ProtoMember(11011, IsRequired = false, Name = @"chanllengeQuitPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCChanllengeQuitPush chanllengeQuitPush
	{
		get { return _chanllengeQuitPush; }
		set { _chanllengeQuitPush = value; }
	}

	/// <summary>
	/// Field 11012, key bytes 0xA2 0xB0 0x05.
	/// </summary>
	private tortador.SCChanllengeResult _chanllengeResult = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(11012, IsRequired = false, Name = @"chanllengeResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeResult chanllengeResult
	{
		get { return _chanllengeResult; }
		set { _chanllengeResult = value; }
	}

	/// <summary>
	/// Field 11013, key bytes 0xAA 0xB0 0x05.
	/// </summary>
	private tortador.SCChanllengeUseItem _chanllengeUseItem = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(11013, IsRequired = false, Name = @"chanllengeUseItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeUseItem chanllengeUseItem
	{
		get { return _chanllengeUseItem; }
		set { _chanllengeUseItem = value; }
	}

	/// <summary>
	/// Field 11014, key bytes 0xB2 0xB0 0x05.
	/// </summary>
	private tortador.SCChanllengeUseItemPush _chanllengeUseItemPush = null;
	[ProtoMember(11014, IsRequired = false, Name = @"chanllengeUseItemPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCChanllengeUseItemPush chanllengeUseItemPush
	{
		get { return _chanllengeUseItemPush; }
		set { _chanllengeUseItemPush = value; }
	}

	/// <summary>
	/// Field 11015, key bytes 0xBA 0xB0 0x05.
	/// </summary>
	private tortador.SCChanllengeChangePet _chanllengeChangePet = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(11015, IsRequired = false, Name = @"chanllengeChangePet", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengeChangePet chanllengeChangePet
	{
		get { return _chanllengeChangePet; }
		set { _chanllengeChangePet = value; }
	}

	/// <summary>
	/// Field 11016, key bytes 0xC2 0xB0 0x05.
	/// </summary>
	private tortador.SCChanllengePetNormalAttackDamage _chanllengePetNormalAttackDamage = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(11016, IsRequired = false, Name = @"chanllengePetNormalAttackDamage", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCChanllengePetNormalAttackDamage chanllengePetNormalAttackDamage
	{
		get { return _chanllengePetNormalAttackDamage; }
		set { _chanllengePetNormalAttackDamage = value; }
	}

	/// <summary>
	/// Field 12001, key bytes 0x8A 0xEE 0x05. (12001 &lt;&lt; 3) | 2 = 96010, which is 10 + 110 *
	/// 128 + 5 * 16384.
	/// </summary>
	private tortador.SCBattleEnter _battleEnter = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(12001, IsRequired = false, Name = @"battleEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleEnter battleEnter
	{
		get { return _battleEnter; }
		set { _battleEnter = value; }
	}

	/// <summary>
	/// Field 12002, key bytes 0x92 0xEE 0x05.
	/// </summary>
	private tortador.SCBattleEnterPush _battleEnterPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(12002, IsRequired = false, Name = @"battleEnterPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleEnterPush battleEnterPush
	{
		get { return _battleEnterPush; }
		set { _battleEnterPush = value; }
	}

	/// <summary>
	/// Field 12003, key bytes 0x9A 0xEE 0x05.
	/// </summary>
	private tortador.SCBattleKillPush _battleKillPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(12003, IsRequired = false, Name = @"battleKillPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleKillPush battleKillPush
	{
		get { return _battleKillPush; }
		set { _battleKillPush = value; }
	}

	/// <summary>
	/// Field 12004, key bytes 0xA2 0xEE 0x05.
	/// </summary>
	private tortador.SCBattleRelivePush _battleRelivePush = null;
	[ProtoMember(12004, IsRequired = false, Name = @"battleRelivePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCBattleRelivePush battleRelivePush
	{
		get { return _battleRelivePush; }
		set { _battleRelivePush = value; }
	}

	/// <summary>
	/// Field 12005, key bytes 0xAA 0xEE 0x05.
	/// </summary>
	private tortador.SCBattleResultPush _battleResultPush = null;
	[ProtoMember(12005, IsRequired = false, Name = @"battleResultPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCBattleResultPush battleResultPush
	{
		get { return _battleResultPush; }
		set { _battleResultPush = value; }
	}

	/// <summary>
	/// Field 12006, key bytes 0xB2 0xEE 0x05.
	/// </summary>
	private tortador.SCBattleCountDown _battleCountDown = null;
	[ProtoMember(12006, IsRequired = false, Name = @"battleCountDown", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCBattleCountDown battleCountDown
	{
		get { return _battleCountDown; }
		set { _battleCountDown = value; }
	}

	/// <summary>
	/// Field 12007, key bytes 0xBA 0xEE 0x05.
	/// </summary>
	private tortador.SCBattleSetStatus _battleSetStatus = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(12007, IsRequired = false, Name = @"battleSetStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleSetStatus battleSetStatus
	{
		get { return _battleSetStatus; }
		set { _battleSetStatus = value; }
	}

	/// <summary>
	/// Field 12008, key bytes 0xC2 0xEE 0x05.
	/// </summary>
	private tortador.SCBattleRelive _battleRelive = null;
	[ProtoMember(12008, IsRequired = false, Name = @"battleRelive", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCBattleRelive battleRelive
	{
		get { return _battleRelive; }
		set { _battleRelive = value; }
	}

	/// <summary>
	/// Field 13001, key bytes 0xCA 0xAC 0x06. (13001 &lt;&lt; 3) | 2 = 104010, which is 74 + 44 *
	/// 128 + 6 * 16384.
	/// </summary>
	private tortador.SCLadder1DataRsp _ladder1DataRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(13001, IsRequired = false, Name = @"ladder1DataRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCLadder1DataRsp ladder1DataRsp
	{
		get { return _ladder1DataRsp; }
		set { _ladder1DataRsp = value; }
	}

	/// <summary>
	/// Field 13002, key bytes 0xD2 0xAC 0x06.
	/// </summary>
	private tortador.SCLadder1BuymultipleRsp _ladder1BuymultipleRsp = null;
	[ProtoMember(13002, IsRequired = false, Name = @"ladder1BuymultipleRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCLadder1BuymultipleRsp ladder1BuymultipleRsp
	{
		get { return _ladder1BuymultipleRsp; }
		set { _ladder1BuymultipleRsp = value; }
	}

	/// <summary>
	/// Field 13003, key bytes 0xDA 0xAC 0x06.
	/// </summary>
	private tortador.SCLadder1MatchRsp _ladder1MatchRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(13003, IsRequired = false, Name = @"ladder1MatchRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCLadder1MatchRsp ladder1MatchRsp
	{
		get { return _ladder1MatchRsp; }
		set { _ladder1MatchRsp = value; }
	}

	/// <summary>
	/// Field 13004, key bytes 0xE2 0xAC 0x06.
	/// </summary>
	private tortador.SCLadder1MatchPush _ladder1MatchPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(13004, IsRequired = false, Name = @"ladder1MatchPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCLadder1MatchPush ladder1MatchPush
	{
		get { return _ladder1MatchPush; }
		set { _ladder1MatchPush = value; }
	}

	/// <summary>
	/// Field 13007, key bytes 0xFA 0xAC 0x06. Numbers 13005 and 13006 have no member here.
	/// </summary>
	private tortador.SCLadder1ResultPush _ladder1ResultPush = null;
	[ProtoMember(13007, IsRequired = false, Name = @"ladder1ResultPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCLadder1ResultPush ladder1ResultPush
	{
		get { return _ladder1ResultPush; }
		set { _ladder1ResultPush = value; }
	}

	/// <summary>
	/// Field 395, key bytes 0xDA 0x18. It is declared after the five-digit numbers but written back
	/// among the 300s.
	/// </summary>
	private tortador.SCGuildEscortProtectInfoRsp _guildEscortProtectInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(395, IsRequired = false, Name = @"guildEscortProtectInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildEscortProtectInfoRsp guildEscortProtectInfoRsp
	{
		get { return _guildEscortProtectInfoRsp; }
		set { _guildEscortProtectInfoRsp = value; }
	}

	/// <summary>
	/// Field 277, key bytes 0xAA 0x11.
	/// </summary>
	private tortador.SCSysForbidRsp _sysForbidRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(277, IsRequired = false, Name = @"sysForbidRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCSysForbidRsp sysForbidRsp
	{
		get { return _sysForbidRsp; }
		set { _sysForbidRsp = value; }
	}

	/// <summary>
	/// Field 297, key bytes 0xCA 0x12. The property and Name both read turnTaleShowInfoRsp while
	/// the type reads SCTurnTableShowInfoRsp; renaming the property alone would not touch the wire.
	/// </summary>
	private tortador.SCTurnTableShowInfoRsp _turnTaleShowInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(297, IsRequired = false, Name = @"turnTaleShowInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTurnTableShowInfoRsp turnTaleShowInfoRsp
	{
		get { return _turnTaleShowInfoRsp; }
		set { _turnTaleShowInfoRsp = value; }
	}

	/// <summary>
	/// Field 298, key bytes 0xD2 0x12.
	/// </summary>
	private tortador.SCTurnTableProgressiveRsp _turnTaleProgressiveRsp = null;
	[ProtoMember(298, IsRequired = false, Name = @"turnTaleProgressiveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTurnTableProgressiveRsp turnTaleProgressiveRsp
	{
		get { return _turnTaleProgressiveRsp; }
		set { _turnTaleProgressiveRsp = value; }
	}

	/// <summary>
	/// Field 398, key bytes 0xF2 0x18. The property roleAtkFight holds a SCRoleAtkCheck.
	/// </summary>
	private tortador.SCRoleAtkCheck _roleAtkFight = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(398, IsRequired = false, Name = @"roleAtkFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCRoleAtkCheck roleAtkFight
	{
		get { return _roleAtkFight; }
		set { _roleAtkFight = value; }
	}

	/// <summary>
	/// Field 329, key bytes 0xCA 0x14.
	/// </summary>
	private tortador.SCWorshipInfo _worshipInfo = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(329, IsRequired = false, Name = @"worshipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCWorshipInfo worshipInfo
	{
		get { return _worshipInfo; }
		set { _worshipInfo = value; }
	}

	/// <summary>
	/// Field 336, key bytes 0x82 0x15. The property worshipWorshipPush holds a
	/// SCWorshipInfoWorshipPush.
	/// </summary>
	private tortador.SCWorshipInfoWorshipPush _worshipWorshipPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(336, IsRequired = false, Name = @"worshipWorshipPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCWorshipInfoWorshipPush worshipWorshipPush
	{
		get { return _worshipWorshipPush; }
		set { _worshipWorshipPush = value; }
	}

	/// <summary>
	/// Field 299, key bytes 0xDA 0x12. The types SCpackInfoRsp, SCpackPush and SCpackInfoPush use a
	/// lower-case p, and C# type names are case-sensitive.
	/// </summary>
	private tortador.SCpackInfoRsp _packInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(299, IsRequired = false, Name = @"packInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCpackInfoRsp packInfoRsp
	{
		get { return _packInfoRsp; }
		set { _packInfoRsp = value; }
	}

	/// <summary>
	/// Field 300, key bytes 0xE2 0x12.
	/// </summary>
	private tortador.SCpackPush _packPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(300, IsRequired = false, Name = @"packPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCpackPush packPush
	{
		get { return _packPush; }
		set { _packPush = value; }
	}

	/// <summary>
	/// Field 305, key bytes 0x8A 0x13.
	/// </summary>
	private tortador.SCpackInfoPush _packInfoPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(305, IsRequired = false, Name = @"packInfoPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCpackInfoPush packInfoPush
	{
		get { return _packInfoPush; }
		set { _packInfoPush = value; }
	}

	/// <summary>
	/// Field 319, key bytes 0xFA 0x13. The battle members in this run use 307 to 311, 313 to 316,
	/// 318, 319, 327 and 333, separate from the 12001 to 12008 block.
	/// </summary>
	private tortador.SCBattleInfo _battleInfo = null;
	[ProtoMember(319, IsRequired = false, Name = @"battleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCBattleInfo battleInfo
	{
		get { return _battleInfo; }
		set { _battleInfo = value; }
	}

	/// <summary>
	/// Field 307, key bytes 0x9A 0x13.
	/// </summary>
	private tortador.SCBattleStart _battleStart = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(307, IsRequired = false, Name = @"battleStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleStart battleStart
	{
		get { return _battleStart; }
		set { _battleStart = value; }
	}

	/// <summary>
	/// Field 308, key bytes 0xA2 0x13.
	/// </summary>
	private tortador.SCBattleInviteFriendPush _battleInviteFriendPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(308, IsRequired = false, Name = @"battleInviteFriendPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleInviteFriendPush battleInviteFriendPush
	{
		get { return _battleInviteFriendPush; }
		set { _battleInviteFriendPush = value; }
	}

	/// <summary>
	/// Field 309, key bytes 0xAA 0x13.
	/// </summary>
	private tortador.SCBattleInviteGuildPush _battleInviteGuildPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(309, IsRequired = false, Name = @"battleInviteGuildPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleInviteGuildPush battleInviteGuildPush
	{
		get { return _battleInviteGuildPush; }
		set { _battleInviteGuildPush = value; }
	}

	/// <summary>
	/// Field 318, key bytes 0xF2 0x13.
	/// </summary>
	private tortador.SCBattleInviteWorldPush _battleInviteWorldPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(318, IsRequired = false, Name = @"battleInviteWorldPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleInviteWorldPush battleInviteWorldPush
	{
		get { return _battleInviteWorldPush; }
		set { _battleInviteWorldPush = value; }
	}

	/// <summary>
	/// Field 315, key bytes 0xDA 0x13. It is declared before 310, which does not affect write
	/// order.
	/// </summary>
	private tortador.SCBattleRoomJoin _battleRoomJoin = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(315, IsRequired = false, Name = @"battleRoomJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleRoomJoin battleRoomJoin
	{
		get { return _battleRoomJoin; }
		set { _battleRoomJoin = value; }
	}

	/// <summary>
	/// Field 310, key bytes 0xB2 0x13.
	/// </summary>
	private tortador.SCBattleRoomJoinPush _battleRoomJoinPush = null;
	[ProtoMember(310, IsRequired = false, Name = @"battleRoomJoinPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCBattleRoomJoinPush battleRoomJoinPush
	{
		get { return _battleRoomJoinPush; }
		set { _battleRoomJoinPush = value; }
	}

	/// <summary>
	/// Field 311, key bytes 0xBA 0x13.
	/// </summary>
	private tortador.SCBattleRoomQuitePush _battleRoomQuitePush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(311, IsRequired = false, Name = @"battleRoomQuitePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleRoomQuitePush battleRoomQuitePush
	{
		get { return _battleRoomQuitePush; }
		set { _battleRoomQuitePush = value; }
	}

	/// <summary>
	/// Field 313, key bytes 0xCA 0x13. Number 312 has no member here.
	/// </summary>
	private tortador.SCBattleRoomReadyPush _battleRoomReadyPush = null;
	[ProtoMember(313, IsRequired = false, Name = @"battleRoomReadyPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCBattleRoomReadyPush battleRoomReadyPush
	{
		get { return _battleRoomReadyPush; }
		set { _battleRoomReadyPush = value; }
	}

	/// <summary>
	/// Field 314, key bytes 0xD2 0x13.
	/// </summary>
	private tortador.SCBattleRoomStartPush _battleRoomStartPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(314, IsRequired = false, Name = @"battleRoomStartPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleRoomStartPush battleRoomStartPush
	{
		get { return _battleRoomStartPush; }
		set { _battleRoomStartPush = value; }
	}

	/// <summary>
	/// Field 316, key bytes 0xE2 0x13.
	/// </summary>
	private tortador.SCBattleReconnect _battleReconnect = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(316, IsRequired = false, Name = @"battleReconnect", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleReconnect battleReconnect
	{
		get { return _battleReconnect; }
		set { _battleReconnect = value; }
	}

	/// <summary>
	/// Field 327, key bytes 0xBA 0x14.
	/// </summary>
	private tortador.SCBattleStartPush _battleStartPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(327, IsRequired = false, Name = @"battleStartPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleStartPush battleStartPush
	{
		get { return _battleStartPush; }
		set { _battleStartPush = value; }
	}

	/// <summary>
	/// Field 333, key bytes 0xEA 0x14.
	/// </summary>
	private tortador.SCBattleOverPush _battleOverPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(333, IsRequired = false, Name = @"battleOverPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCBattleOverPush battleOverPush
	{
		get { return _battleOverPush; }
		set { _battleOverPush = value; }
	}

	/// <summary>
	/// Field 322, key bytes 0x92 0x14. The fuwen members use 322 to 325 and 331.
	/// </summary>
	private tortador.SCfuwenInfoRsp _fuwenInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(322, IsRequired = false, Name = @"fuwenInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCfuwenInfoRsp fuwenInfoRsp
	{
		get { return _fuwenInfoRsp; }
		set { _fuwenInfoRsp = value; }
	}

	/// <summary>
	/// Field 323, key bytes 0x9A 0x14.
	/// </summary>
	private tortador.SCfuwenAddPush _fuwenAddPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(323, IsRequired = false, Name = @"fuwenAddPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCfuwenAddPush fuwenAddPush
	{
		get { return _fuwenAddPush; }
		set { _fuwenAddPush = value; }
	}

	/// <summary>
	/// Field 324, key bytes 0xA2 0x14.
	/// </summary>
	private tortador.SCfuwenDelPush _fuwenDelPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(324, IsRequired = false, Name = @"fuwenDelPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCfuwenDelPush fuwenDelPush
	{
		get { return _fuwenDelPush; }
		set { _fuwenDelPush = value; }
	}

	/// <summary>
	/// Field 325, key bytes 0xAA 0x14.
	/// </summary>
	private tortador.SCfuwenStrengthRsp _fuwenStrengthRsp = null;
	[ProtoMember(325, IsRequired = false, Name = @"fuwenStrengthRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCfuwenStrengthRsp fuwenStrengthRsp
	{
		get { return _fuwenStrengthRsp; }
		set { _fuwenStrengthRsp = value; }
	}

	/// <summary>
	/// Field 331, key bytes 0xDA 0x14.
	/// </summary>
	private tortador.SCfuwenAscOrderEquRsp _fuwenAscOrderEquRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(331, IsRequired = false, Name = @"fuwenAscOrderEquRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCfuwenAscOrderEquRsp fuwenAscOrderEquRsp
	{
		get { return _fuwenAscOrderEquRsp; }
		set { _fuwenAscOrderEquRsp = value; }
	}

	/// <summary>
	/// Field 328, key bytes 0xC2 0x14.
	/// </summary>
	private tortador.SCTitleInfoRsp _titleInfoRsp = null;
	[ProtoMember(328, IsRequired = false, Name = @"titleInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTitleInfoRsp titleInfoRsp
	{
		get { return _titleInfoRsp; }
		set { _titleInfoRsp = value; }
	}

	/// <summary>
	/// Field 338, key bytes 0x92 0x15.
	/// </summary>
	private tortador.SCTitleActiveRsp _titleActiveRsp = null;
	[ProtoMember(338, IsRequired = false, Name = @"titleActiveRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTitleActiveRsp titleActiveRsp
	{
		get { return _titleActiveRsp; }
		set { _titleActiveRsp = value; }
	}

	/// <summary>
	/// Field 342, key bytes 0xB2 0x15. The property countryStatusRsp holds a SCCountryStatus.
	/// </summary>
	private tortador.SCCountryStatus _countryStatusRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(342, IsRequired = false, Name = @"countryStatusRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryStatus countryStatusRsp
	{
		get { return _countryStatusRsp; }
		set { _countryStatusRsp = value; }
	}

	/// <summary>
	/// Field 385, key bytes 0x8A 0x18.
	/// </summary>
	private tortador.SCCollectionRsp _collectionRsp = null;
	[ProtoMember(385, IsRequired = false, Name = @"collectionRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCollectionRsp collectionRsp
	{
		get { return _collectionRsp; }
		set { _collectionRsp = value; }
	}

	/// <summary>
	/// Field 337, key bytes 0x8A 0x15. The guildBoss members use 337 and 362 to 369.
	/// </summary>
	private tortador.SCGuildBossInfo _guildBossInfo = null;
	[ProtoMember(337, IsRequired = false, Name = @"guildBossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildBossInfo guildBossInfo
	{
		get { return _guildBossInfo; }
		set { _guildBossInfo = value; }
	}

	/// <summary>
	/// Field 362, key bytes 0xD2 0x16.
	/// </summary>
	private tortador.SCGuildBossGroup _guildBossGroup = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(362, IsRequired = false, Name = @"guildBossGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildBossGroup guildBossGroup
	{
		get { return _guildBossGroup; }
		set { _guildBossGroup = value; }
	}

	/// <summary>
	/// Field 363, key bytes 0xDA 0x16.
	/// </summary>
	private tortador.SCGuildBossSelect _guildBossSelect = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(363, IsRequired = false, Name = @"guildBossSelect", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildBossSelect guildBossSelect
	{
		get { return _guildBossSelect; }
		set { _guildBossSelect = value; }
	}

	/// <summary>
	/// Field 364, key bytes 0xE2 0x16.
	/// </summary>
	private tortador.SCGuildBossEnter _guildBossEnter = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(364, IsRequired = false, Name = @"guildBossEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildBossEnter guildBossEnter
	{
		get { return _guildBossEnter; }
		set { _guildBossEnter = value; }
	}

	/// <summary>
	/// Field 365, key bytes 0xEA 0x16.
	/// </summary>
	private tortador.SCGuildBossOpen _guildBossOpen = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(365, IsRequired = false, Name = @"guildBossOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildBossOpen guildBossOpen
	{
		get { return _guildBossOpen; }
		set { _guildBossOpen = value; }
	}

	/// <summary>
	/// Field 366, key bytes 0xF2 0x16.
	/// </summary>
	private tortador.SCGuildBossPreEnd _guildBossPreEnd = null;
	[ProtoMember(366, IsRequired = false, Name = @"guildBossPreEnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildBossPreEnd guildBossPreEnd
	{
		get { return _guildBossPreEnd; }
		set { _guildBossPreEnd = value; }
	}

	/// <summary>
	/// Field 367, key bytes 0xFA 0x16.
	/// </summary>
	private tortador.SCGuildBossOver _guildBossOver = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(367, IsRequired = false, Name = @"guildBossOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildBossOver guildBossOver
	{
		get { return _guildBossOver; }
		set { _guildBossOver = value; }
	}

	/// <summary>
	/// Field 368, key bytes 0x82 0x17. The property guildBossSync holds a SCGuildBossHpSync.
	/// </summary>
	private tortador.SCGuildBossHpSync _guildBossSync = null;
	[ProtoMember(368, IsRequired = false, Name = @"guildBossSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGuildBossHpSync guildBossSync
	{
		get { return _guildBossSync; }
		set { _guildBossSync = value; }
	}

	/// <summary>
	/// Field 369, key bytes 0x8A 0x17.
	/// </summary>
	private tortador.SCGuildBossLoad _guildBossLoad = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(369, IsRequired = false, Name = @"guildBossLoad", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGuildBossLoad guildBossLoad
	{
		get { return _guildBossLoad; }
		set { _guildBossLoad = value; }
	}

	/// <summary>
	/// Field 370, key bytes 0x92 0x17. The PVE members run from 370 to 378 without gaps.
	/// </summary>
	private tortador.SCPVEEnters _PVEEnters = null;
	[ProtoMember(370, IsRequired = false, Name = @"PVEEnters", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPVEEnters PVEEnters
	{
		get { return _PVEEnters; }
		set { _PVEEnters = value; }
	}

	/// <summary>
	/// Field 371, key bytes 0x9A 0x17. PVEEnter and PVEEnters at 370 are separate members with
	/// separate types.
	/// </summary>
	private tortador.SCPVEEnter _PVEEnter = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(371, IsRequired = false, Name = @"PVEEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVEEnter PVEEnter
	{
		get { return _PVEEnter; }
		set { _PVEEnter = value; }
	}

	/// <summary>
	/// Field 372, key bytes 0xA2 0x17.
	/// </summary>
	private tortador.SCPVEMove _PVEMove = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(372, IsRequired = false, Name = @"PVEMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVEMove PVEMove
	{
		get { return _PVEMove; }
		set { _PVEMove = value; }
	}

	/// <summary>
	/// Field 373, key bytes 0xAA 0x17.
	/// </summary>
	private tortador.SCPVESkill _PVESkill = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(373, IsRequired = false, Name = @"PVESkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVESkill PVESkill
	{
		get { return _PVESkill; }
		set { _PVESkill = value; }
	}

	/// <summary>
	/// Field 374, key bytes 0xB2 0x17.
	/// </summary>
	private tortador.SCPVEHarm _PVEHarm = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(374, IsRequired = false, Name = @"PVEHarm", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVEHarm PVEHarm
	{
		get { return _PVEHarm; }
		set { _PVEHarm = value; }
	}

	/// <summary>
	/// Field 375, key bytes 0xBA 0x17. The property and Name are spelled PVEMakeMonsrer while the
	/// type is SCPVEMakeMonster; callers must use the property spelling as written.
	/// </summary>
	private tortador.SCPVEMakeMonster _PVEMakeMonsrer = null;
	[ProtoMember(375, IsRequired = false, Name = @"PVEMakeMonsrer", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCPVEMakeMonster PVEMakeMonsrer
	{
		get { return _PVEMakeMonsrer; }
		set { _PVEMakeMonsrer = value; }
	}

	/// <summary>
	/// Field 376, key bytes 0xC2 0x17.
	/// </summary>
	private tortador.SCPVEGurd _PVEGurd = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(376, IsRequired = false, Name = @"PVEGurd", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVEGurd PVEGurd
	{
		get { return _PVEGurd; }
		set { _PVEGurd = value; }
	}

	/// <summary>
	/// Field 377, key bytes 0xCA 0x17.
	/// </summary>
	private tortador.SCPVECrazy _PVECrazy = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(377, IsRequired = false, Name = @"PVECrazy", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVECrazy PVECrazy
	{
		get { return _PVECrazy; }
		set { _PVECrazy = value; }
	}

	/// <summary>
	/// Field 378, key bytes 0xD2 0x17.
	/// </summary>
	private tortador.SCPVEKill _PVEKill = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(378, IsRequired = false, Name = @"PVEKill", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCPVEKill PVEKill
	{
		get { return _PVEKill; }
		set { _PVEKill = value; }
	}

	/// <summary>
	/// This is the only scalar member: a long at field 379 rather than an embedded message. Its
	/// default is 0, so after a read, 0 stands both for a field that was not sent and for one sent
	/// as zero.
	/// </summary>
	private long _time = default(long);
	/// <summary>
	/// With a default of 0 and IsRequired false, protobuf-net skips writing time while it equals 0,
	/// so a peer never receives an explicit zero.
	/// </summary>
	[global::System.ComponentModel.DefaultValue(default(long))]
	[ProtoMember(379, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long time
	{
		// Reads the plain long; there is no separate flag for whether field 379 was present.
		get { return _time; }
		// Any long is accepted. Setting 0 is the same as leaving the field unset as far as the
		// output bytes go.
		set { _time = value; }
	}

	/// <summary>
	/// Field 343, key bytes 0xBA 0x15. The area members spread from 343 to 479, interleaved with
	/// country, kingStatue and team numbers.
	/// </summary>
	private tortador.SCAreaAddr _areaAddr = null;
	[ProtoMember(343, IsRequired = false, Name = "areaAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaAddr areaAddr
	{
		get { return _areaAddr; }
		set { _areaAddr = value; }
	}

	/// <summary>
	/// Field 383, key bytes 0xFA 0x17.
	/// </summary>
	private tortador.SCAreaUpdateModel _areaUpdateModel = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(383, IsRequired = false, Name = "areaUpdateModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaUpdateModel areaUpdateModel
	{
		get { return _areaUpdateModel; }
		set { _areaUpdateModel = value; }
	}

	/// <summary>
	/// Field 457, key bytes 0xCA 0x1C.
	/// </summary>
	private tortador.SCAreaCurrentArea _areaCurrentArea = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(457, IsRequired = false, Name = "areaCurrentArea", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaCurrentArea areaCurrentArea
	{
		get { return _areaCurrentArea; }
		set { _areaCurrentArea = value; }
	}

	/// <summary>
	/// Field 382, key bytes 0xF2 0x17. It is declared after 383 and 457, but it is written before
	/// both.
	/// </summary>
	private tortador.SCAreaUpdateFight _areaUpdateFight = null;
	[ProtoMember(382, IsRequired = false, Name = "areaUpdateFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaUpdateFight areaUpdateFight
	{
		get { return _areaUpdateFight; }
		set { _areaUpdateFight = value; }
	}

	/// <summary>
	/// Field 384, key bytes 0x82 0x18.
	/// </summary>
	private tortador.SCAreaUpdateWeapon _areaUpdateWeapon = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(384, IsRequired = false, Name = "areaUpdateWeapon", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaUpdateWeapon areaUpdateWeapon
	{
		get { return _areaUpdateWeapon; }
		set { _areaUpdateWeapon = value; }
	}

	/// <summary>
	/// Field 386, key bytes 0x92 0x18.
	/// </summary>
	private tortador.SCAreaEnter _areaEnter = null;
	[ProtoMember(386, IsRequired = false, Name = "areaEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaEnter areaEnter
	{
		get { return _areaEnter; }
		set { _areaEnter = value; }
	}

	/// <summary>
	/// Field 389, key bytes 0xAA 0x18.
	/// </summary>
	private tortador.SCAreaKill _areaKill = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(389, IsRequired = false, Name = "areaKill", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaKill areaKill
	{
		get { return _areaKill; }
		set { _areaKill = value; }
	}

	/// <summary>
	/// Field 400, key bytes 0x82 0x19. 400 = 25 * 16, so the first byte carries only the wire type
	/// plus the continuation bit.
	/// </summary>
	private tortador.SCAreaSyncName _areaSyncName = null;
	[ProtoMember(400, IsRequired = false, Name = "areaSyncName", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaSyncName areaSyncName
	{
		get { return _areaSyncName; }
		set { _areaSyncName = value; }
	}

	/// <summary>
	/// Field 401, key bytes 0x8A 0x19.
	/// </summary>
	private tortador.SCAreaStatus _areaStatus = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(401, IsRequired = false, Name = "areaStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaStatus areaStatus
	{
		get { return _areaStatus; }
		set { _areaStatus = value; }
	}

	/// <summary>
	/// Field 402, key bytes 0x92 0x19.
	/// </summary>
	private tortador.SCAreaReconnect _areaReconnect = null;
	[ProtoMember(402, IsRequired = false, Name = "areaReconnect", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaReconnect areaReconnect
	{
		get { return _areaReconnect; }
		set { _areaReconnect = value; }
	}

	/// <summary>
	/// Field 412, key bytes 0xE2 0x19.
	/// </summary>
	private tortador.SCKingStatueEnter _kingStatueEnter = null;
	[ProtoMember(412, IsRequired = false, Name = "kingStatueEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCKingStatueEnter kingStatueEnter
	{
		get { return _kingStatueEnter; }
		set { _kingStatueEnter = value; }
	}

	/// <summary>
	/// Field 413, key bytes 0xEA 0x19.
	/// </summary>
	private tortador.SCKingStatueSyncHP _kingStatueSyncHP = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(413, IsRequired = false, Name = "kingStatueSyncHP", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCKingStatueSyncHP kingStatueSyncHP
	{
		get { return _kingStatueSyncHP; }
		set { _kingStatueSyncHP = value; }
	}

	/// <summary>
	/// Field 424, key bytes 0xC2 0x1A.
	/// </summary>
	private tortador.SCKingStatueLeave _kingStatueLeave = null;
	[ProtoMember(424, IsRequired = false, Name = "kingStatueLeave", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCKingStatueLeave kingStatueLeave
	{
		get { return _kingStatueLeave; }
		set { _kingStatueLeave = value; }
	}

	/// <summary>
	/// Field 443, key bytes 0xDA 0x1B.
	/// </summary>
	private tortador.SCAreaBossLeave _areaBossLeave = null;
	[ProtoMember(443, IsRequired = false, Name = "areaBossLeave", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaBossLeave areaBossLeave
	{
		get { return _areaBossLeave; }
		set { _areaBossLeave = value; }
	}

	/// <summary>
	/// Field 444, key bytes 0xE2 0x1B.
	/// </summary>
	private tortador.SCAreaBossEnter _areaBossEnter = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(444, IsRequired = false, Name = "areaBossEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaBossEnter areaBossEnter
	{
		get { return _areaBossEnter; }
		set { _areaBossEnter = value; }
	}

	/// <summary>
	/// Field 451, key bytes 0x9A 0x1C.
	/// </summary>
	private tortador.SCAreaBossSyncHP _areaBossSyncHP = null;
	[ProtoMember(451, IsRequired = false, Name = "areaBossSyncHP", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaBossSyncHP areaBossSyncHP
	{
		get { return _areaBossSyncHP; }
		set { _areaBossSyncHP = value; }
	}

	/// <summary>
	/// Field 460, key bytes 0xE2 0x1C.
	/// </summary>
	private tortador.SCAreaTeamPworldMonsterPush _areaTeamPworldMonsterPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(460, IsRequired = false, Name = "areaTeamPworldMonsterPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaTeamPworldMonsterPush areaTeamPworldMonsterPush
	{
		get { return _areaTeamPworldMonsterPush; }
		set { _areaTeamPworldMonsterPush = value; }
	}

	/// <summary>
	/// Field 479, key bytes 0xFA 0x1D. It is declared before 462, 468 and 469, but it is written
	/// after them.
	/// </summary>
	private tortador.SCAreaTeamPworldFinishPush _areaTeamPworldFinishPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(479, IsRequired = false, Name = "areaTeamPworldFinishPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaTeamPworldFinishPush areaTeamPworldFinishPush
	{
		get { return _areaTeamPworldFinishPush; }
		set { _areaTeamPworldFinishPush = value; }
	}

	/// <summary>
	/// Field 462, key bytes 0xF2 0x1C.
	/// </summary>
	private tortador.SCAreaTeamPworldBatchPush _areaTeamPworldBatchPush = null;
	[ProtoMember(462, IsRequired = false, Name = "areaTeamPworldBatchPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaTeamPworldBatchPush areaTeamPworldBatchPush
	{
		get { return _areaTeamPworldBatchPush; }
		set { _areaTeamPworldBatchPush = value; }
	}

	/// <summary>
	/// Field 468, key bytes 0xA2 0x1D.
	/// </summary>
	private tortador.SCAreaTeamPworldMonsterChatPopPush _areaTeamPworldMonsterChatPopPush = null;
	[ProtoMember(468, IsRequired = false, Name = "areaTeamPworldMonsterChatPopPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaTeamPworldMonsterChatPopPush areaTeamPworldMonsterChatPopPush
	{
		get { return _areaTeamPworldMonsterChatPopPush; }
		set { _areaTeamPworldMonsterChatPopPush = value; }
	}

	/// <summary>
	/// Field 469, key bytes 0xAA 0x1D.
	/// </summary>
	private tortador.SCAreaTeamPworldProgressUpdate _areaTeamPworldProgressUpdate = null;
	[ProtoMember(469, IsRequired = false, Name = "areaTeamPworldProgressUpdate", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaTeamPworldProgressUpdate areaTeamPworldProgressUpdate
	{
		get { return _areaTeamPworldProgressUpdate; }
		set { _areaTeamPworldProgressUpdate = value; }
	}

	/// <summary>
	/// Field 380, key bytes 0xE2 0x17. The country members use 380, 381, 396, 406, 427, 428, 433 to
	/// 438, 441, 471 to 474 and 478, plus countryStatusRsp at 342.
	/// </summary>
	private tortador.SCCountryInfo _countryInfo = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(380, IsRequired = false, Name = "countryInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryInfo countryInfo
	{
		get { return _countryInfo; }
		set { _countryInfo = value; }
	}

	/// <summary>
	/// Field 381, key bytes 0xEA 0x17. The property pickCountrySalary holds a SCCountryPickSalary.
	/// </summary>
	private tortador.SCCountryPickSalary _pickCountrySalary = null;
	[ProtoMember(381, IsRequired = false, Name = "pickCountrySalary", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCountryPickSalary pickCountrySalary
	{
		get { return _pickCountrySalary; }
		set { _pickCountrySalary = value; }
	}

	/// <summary>
	/// Field 396, key bytes 0xE2 0x18.
	/// </summary>
	private tortador.SCCountryView _countryView = null;
	[ProtoMember(396, IsRequired = false, Name = "countryView", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCountryView countryView
	{
		get { return _countryView; }
		set { _countryView = value; }
	}

	/// <summary>
	/// Field 406, key bytes 0xB2 0x19.
	/// </summary>
	private tortador.SCCountryJobInfo _countryJobInfo = null;
	[ProtoMember(406, IsRequired = false, Name = "countryJobInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCountryJobInfo countryJobInfo
	{
		get { return _countryJobInfo; }
		set { _countryJobInfo = value; }
	}

	/// <summary>
	/// Field 427, key bytes 0xDA 0x1A.
	/// </summary>
	private tortador.SCCountryTreasuryLogInfo _countryTreasuryLogInfo = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(427, IsRequired = false, Name = "countryTreasuryLogInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryTreasuryLogInfo countryTreasuryLogInfo
	{
		get { return _countryTreasuryLogInfo; }
		set { _countryTreasuryLogInfo = value; }
	}

	/// <summary>
	/// Field 428, key bytes 0xE2 0x1A.
	/// </summary>
	private tortador.SCCountryKingThroneRsp _countryKingThroneRsp = null;
	[ProtoMember(428, IsRequired = false, Name = "countryKingThroneRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCountryKingThroneRsp countryKingThroneRsp
	{
		get { return _countryKingThroneRsp; }
		set { _countryKingThroneRsp = value; }
	}

	/// <summary>
	/// Field 433, key bytes 0x8A 0x1B.
	/// </summary>
	private tortador.SCCountryKingElectInfoRsp _countryKingElectInfoRsp = null;
	[ProtoMember(433, IsRequired = false, Name = "countryKingElectInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCountryKingElectInfoRsp countryKingElectInfoRsp
	{
		get { return _countryKingElectInfoRsp; }
		set { _countryKingElectInfoRsp = value; }
	}

	/// <summary>
	/// Field 434, key bytes 0x92 0x1B.
	/// </summary>
	private tortador.SCCountryKingElectVoteInfoRsp _countryKingElectVoteInfoRsp = null;
	[ProtoMember(434, IsRequired = false, Name = "countryKingElectVoteInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCountryKingElectVoteInfoRsp countryKingElectVoteInfoRsp
	{
		get { return _countryKingElectVoteInfoRsp; }
		set { _countryKingElectVoteInfoRsp = value; }
	}

	/// <summary>
	/// Field 435, key bytes 0x9A 0x1B.
	/// </summary>
	private tortador.SCCountryLastRewardInfoRsp _countryLastRewardInfoRsp = null;
	[ProtoMember(435, IsRequired = false, Name = "countryLastRewardInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCountryLastRewardInfoRsp countryLastRewardInfoRsp
	{
		get { return _countryLastRewardInfoRsp; }
		set { _countryLastRewardInfoRsp = value; }
	}

	/// <summary>
	/// Field 436, key bytes 0xA2 0x1B.
	/// </summary>
	private tortador.SCCountryTreasuryRewardRsp _countryTreasuryRewardRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(436, IsRequired = false, Name = "countryTreasuryRewardRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryTreasuryRewardRsp countryTreasuryRewardRsp
	{
		get { return _countryTreasuryRewardRsp; }
		set { _countryTreasuryRewardRsp = value; }
	}

	/// <summary>
	/// Field 437, key bytes 0xAA 0x1B.
	/// </summary>
	private tortador.SCCountryKingElectEnrollRsp _countryKingElectEnrollRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(437, IsRequired = false, Name = "countryKingElectEnrollRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryKingElectEnrollRsp countryKingElectEnrollRsp
	{
		get { return _countryKingElectEnrollRsp; }
		set { _countryKingElectEnrollRsp = value; }
	}

	/// <summary>
	/// Field 438, key bytes 0xB2 0x1B.
	/// </summary>
	private tortador.SCCountryKingElectVoteRsp _countryKingElectVoteRsp = null;
	[ProtoMember(438, IsRequired = false, Name = "countryKingElectVoteRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCountryKingElectVoteRsp countryKingElectVoteRsp
	{
		get { return _countryKingElectVoteRsp; }
		set { _countryKingElectVoteRsp = value; }
	}

	/// <summary>
	/// Field 441, key bytes 0xCA 0x1B.
	/// </summary>
	private tortador.SCCountryKingAddMoneyRsp _countryKingAddMoneyRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(441, IsRequired = false, Name = "countryKingAddMoneyRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryKingAddMoneyRsp countryKingAddMoneyRsp
	{
		get { return _countryKingAddMoneyRsp; }
		set { _countryKingAddMoneyRsp = value; }
	}

	/// <summary>
	/// Field 471, key bytes 0xBA 0x1D.
	/// </summary>
	private tortador.SCCountryMainPalaceInfoRsp _countryMainPalaceInfoRsp = null;
	[ProtoMember(471, IsRequired = false, Name = "countryMainPalaceInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCountryMainPalaceInfoRsp countryMainPalaceInfoRsp
	{
		get { return _countryMainPalaceInfoRsp; }
		set { _countryMainPalaceInfoRsp = value; }
	}

	/// <summary>
	/// Field 472, key bytes 0xC2 0x1D. The property countryWorkshopInfoRsp holds a
	/// SCCountryWorkshopRsp.
	/// </summary>
	private tortador.SCCountryWorkshopRsp _countryWorkshopInfoRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(472, IsRequired = false, Name = "countryWorkshopInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryWorkshopRsp countryWorkshopInfoRsp
	{
		get { return _countryWorkshopInfoRsp; }
		set { _countryWorkshopInfoRsp = value; }
	}

	/// <summary>
	/// Field 473, key bytes 0xCA 0x1D.
	/// </summary>
	private tortador.SCCountryComposeInfoRsp _countryComposeInfoRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(473, IsRequired = false, Name = "countryComposeInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryComposeInfoRsp countryComposeInfoRsp
	{
		get { return _countryComposeInfoRsp; }
		set { _countryComposeInfoRsp = value; }
	}

	/// <summary>
	/// Field 474, key bytes 0xD2 0x1D.
	/// </summary>
	private tortador.SCCountryWorkshopComposeRsp _countryWorkshopComposeRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(474, IsRequired = false, Name = "countryWorkshopComposeRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryWorkshopComposeRsp countryWorkshopComposeRsp
	{
		get { return _countryWorkshopComposeRsp; }
		set { _countryWorkshopComposeRsp = value; }
	}

	/// <summary>
	/// Field 478, key bytes 0xF2 0x1D.
	/// </summary>
	private tortador.SCCountryBuildingInfoRsp _countryBuildingInfoRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(478, IsRequired = false, Name = "countryBuildingInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCountryBuildingInfoRsp countryBuildingInfoRsp
	{
		get { return _countryBuildingInfoRsp; }
		set { _countryBuildingInfoRsp = value; }
	}

	/// <summary>
	/// Field 387, key bytes 0x9A 0x18. The property yesTaskFinishedTimes holds a
	/// SCTaskFinishedTimes, a different type from the SCTodayTaskFinishedTimes at 388.
	/// </summary>
	private tortador.SCTaskFinishedTimes _yesTaskFinishedTimes = null;
	[ProtoMember(387, IsRequired = false, Name = @"yesTaskFinishedTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTaskFinishedTimes yesTaskFinishedTimes
	{
		get { return _yesTaskFinishedTimes; }
		set { _yesTaskFinishedTimes = value; }
	}

	/// <summary>
	/// Field 388, key bytes 0xA2 0x18.
	/// </summary>
	private tortador.SCTodayTaskFinishedTimes _todayTaskFinishedTimes = null;
	[ProtoMember(388, IsRequired = false, Name = @"todayTaskFinishedTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTodayTaskFinishedTimes todayTaskFinishedTimes
	{
		get { return _todayTaskFinishedTimes; }
		set { _todayTaskFinishedTimes = value; }
	}

	/// <summary>
	/// Field 344, key bytes 0xC2 0x15.
	/// </summary>
	private tortador.SCMallInfoRsp _mallInfoRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(344, IsRequired = false, Name = "mallInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCMallInfoRsp mallInfoRsp
	{
		get { return _mallInfoRsp; }
		set { _mallInfoRsp = value; }
	}

	/// <summary>
	/// Field 345, key bytes 0xCA 0x15.
	/// </summary>
	private tortador.SCActiveTimesRsp _activeTimesRsp = null;
	[ProtoMember(345, IsRequired = false, Name = "activeTimesRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCActiveTimesRsp activeTimesRsp
	{
		get { return _activeTimesRsp; }
		set { _activeTimesRsp = value; }
	}

	/// <summary>
	/// Field 348, key bytes 0xE2 0x15. The RTmonster members use 348 to 351 and 353, with
	/// chatCountrySilentTime at 352 between them.
	/// </summary>
	private tortador.SCAreaRTmonsterRefreshPush _areaRTmonsterRefreshPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(348, IsRequired = false, Name = "areaRTmonsterRefreshPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaRTmonsterRefreshPush areaRTmonsterRefreshPush
	{
		get { return _areaRTmonsterRefreshPush; }
		set { _areaRTmonsterRefreshPush = value; }
	}

	/// <summary>
	/// Field 349, key bytes 0xEA 0x15.
	/// </summary>
	private tortador.SCAreaRTmonsterFinishPush _areaRTmonsterFinishPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(349, IsRequired = false, Name = "areaRTmonsterFinishPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCAreaRTmonsterFinishPush areaRTmonsterFinishPush
	{
		get { return _areaRTmonsterFinishPush; }
		set { _areaRTmonsterFinishPush = value; }
	}

	/// <summary>
	/// Field 350, key bytes 0xF2 0x15.
	/// </summary>
	private tortador.SCAreaRTmonsterInfo _areaRTmonsterInfo = null;
	[ProtoMember(350, IsRequired = false, Name = @"areaRTmonsterInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaRTmonsterInfo areaRTmonsterInfo
	{
		get { return _areaRTmonsterInfo; }
		set { _areaRTmonsterInfo = value; }
	}

	/// <summary>
	/// Field 351, key bytes 0xFA 0x15. The property RTmonsterList drops the area prefix that its
	/// type SCAreaRTmonsterList keeps.
	/// </summary>
	private tortador.SCAreaRTmonsterList _RTmonsterList = null;
	[ProtoMember(351, IsRequired = false, Name = @"RTmonsterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaRTmonsterList RTmonsterList
	{
		get { return _RTmonsterList; }
		set { _RTmonsterList = value; }
	}

	/// <summary>
	/// Field 353, key bytes 0x8A 0x16.
	/// </summary>
	private tortador.SCAreaRTmonsterKill _RTmonsterKill = null;
	[ProtoMember(353, IsRequired = false, Name = @"RTmonsterKill", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAreaRTmonsterKill RTmonsterKill
	{
		get { return _RTmonsterKill; }
		set { _RTmonsterKill = value; }
	}

	/// <summary>
	/// Field 354, key bytes 0x92 0x16. The cwar members use 354 to 358 and 360, with eatPantaoTimes
	/// at 359 between them.
	/// </summary>
	private tortador.SCCWarInfo _cwarInfo = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(354, IsRequired = false, Name = @"cwarInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCWarInfo cwarInfo
	{
		get { return _cwarInfo; }
		set { _cwarInfo = value; }
	}

	/// <summary>
	/// Field 355, key bytes 0x9A 0x16.
	/// </summary>
	private tortador.SCCWarHistory _cwarHistory = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(355, IsRequired = false, Name = @"cwarHistory", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCWarHistory cwarHistory
	{
		get { return _cwarHistory; }
		set { _cwarHistory = value; }
	}

	/// <summary>
	/// Field 356, key bytes 0xA2 0x16.
	/// </summary>
	private tortador.SCCWarBegin _cwarBegin = null;
	[ProtoMember(356, IsRequired = false, Name = @"cwarBegin", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCWarBegin cwarBegin
	{
		get { return _cwarBegin; }
		set { _cwarBegin = value; }
	}

	/// <summary>
	/// Field 357, key bytes 0xAA 0x16.
	/// </summary>
	private tortador.SCCWarEnd _cwarEnd = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(357, IsRequired = false, Name = @"cwarEnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCWarEnd cwarEnd
	{
		get { return _cwarEnd; }
		set { _cwarEnd = value; }
	}

	/// <summary>
	/// Field 358, key bytes 0xB2 0x16.
	/// </summary>
	private tortador.SCCWarGuardSync _cwarGuardSync = null;
	[ProtoMember(358, IsRequired = false, Name = @"cwarGuardSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCCWarGuardSync cwarGuardSync
	{
		get { return _cwarGuardSync; }
		set { _cwarGuardSync = value; }
	}

	/// <summary>
	/// Field 360, key bytes 0xC2 0x16.
	/// </summary>
	private tortador.SCCWarKillDeadSync _cwarKillDeadSync = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(360, IsRequired = false, Name = @"cwarKillDeadSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCCWarKillDeadSync cwarKillDeadSync
	{
		get { return _cwarKillDeadSync; }
		set { _cwarKillDeadSync = value; }
	}

	/// <summary>
	/// Field 359, key bytes 0xBA 0x16. The property eatPantaoTimes holds a SCEatPantaoTimesPush.
	/// </summary>
	private tortador.SCEatPantaoTimesPush _eatPantaoTimes = null;
	[ProtoMember(359, IsRequired = false, Name = @"eatPantaoTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCEatPantaoTimesPush eatPantaoTimes
	{
		get { return _eatPantaoTimes; }
		set { _eatPantaoTimes = value; }
	}

	/// <summary>
	/// Field 390, key bytes 0xB2 0x18. The escort members run from 390 to 394.
	/// </summary>
	private tortador.SCEscortInfo _escortInfo = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(390, IsRequired = false, Name = @"escortInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEscortInfo escortInfo
	{
		get { return _escortInfo; }
		set { _escortInfo = value; }
	}

	/// <summary>
	/// Field 391, key bytes 0xBA 0x18.
	/// </summary>
	private tortador.SCEscortNotify _escortNotify = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(391, IsRequired = false, Name = @"escortNotify", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEscortNotify escortNotify
	{
		get { return _escortNotify; }
		set { _escortNotify = value; }
	}

	/// <summary>
	/// Field 392, key bytes 0xC2 0x18. The type is spelled SCEscortHPNotity while the property is
	/// spelled escortHPNotify; both must be used as written.
	/// </summary>
	private tortador.SCEscortHPNotity _escortHPNotify = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(392, IsRequired = false, Name = @"escortHPNotify", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEscortHPNotity escortHPNotify
	{
		get { return _escortHPNotify; }
		set { _escortHPNotify = value; }
	}

	/// <summary>
	/// Field 393, key bytes 0xCA 0x18.
	/// </summary>
	private tortador.SCEscortRefreshQuality _escortRefreshQuality = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(393, IsRequired = false, Name = @"escortRefreshQuality", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEscortRefreshQuality escortRefreshQuality
	{
		get { return _escortRefreshQuality; }
		set { _escortRefreshQuality = value; }
	}

	/// <summary>
	/// Field 394, key bytes 0xD2 0x18. The property escortUserNotify holds a SCEscortUserInfo.
	/// </summary>
	private tortador.SCEscortUserInfo _escortUserNotify = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(394, IsRequired = false, Name = @"escortUserNotify", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCEscortUserInfo escortUserNotify
	{
		get { return _escortUserNotify; }
		set { _escortUserNotify = value; }
	}

	/// <summary>
	/// Field 405, key bytes 0xAA 0x19. The property find_exp holds a SCFindExpInfo.
	/// </summary>
	private tortador.SCFindExpInfo _find_exp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(405, IsRequired = false, Name = @"find_exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCFindExpInfo find_exp
	{
		get { return _find_exp; }
		set { _find_exp = value; }
	}

	/// <summary>
	/// Field 408, key bytes 0xC2 0x19. The voice members use 408 to 410, 416 to 419 and 421 to 426,
	/// with kingStatueLeave at 424 being the exception in that run.
	/// </summary>
	private tortador.SCVoiceAnchorGift _voiceAnchorGift = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(408, IsRequired = false, Name = @"voiceAnchorGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCVoiceAnchorGift voiceAnchorGift
	{
		get { return _voiceAnchorGift; }
		set { _voiceAnchorGift = value; }
	}

	/// <summary>
	/// Field 409, key bytes 0xCA 0x19. The type is spelled SCVoiceINfo with a capital N.
	/// </summary>
	private tortador.SCVoiceINfo _voiceInfo = null;
	[ProtoMember(409, IsRequired = false, Name = @"voiceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCVoiceINfo voiceInfo
	{
		get { return _voiceInfo; }
		set { _voiceInfo = value; }
	}

	/// <summary>
	/// Field 410, key bytes 0xD2 0x19.
	/// </summary>
	private tortador.SCVoiceAnchorChange _voiceAnchorChange = null;
	[ProtoMember(410, IsRequired = false, Name = @"voiceAnchorChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCVoiceAnchorChange voiceAnchorChange
	{
		get { return _voiceAnchorChange; }
		set { _voiceAnchorChange = value; }
	}

	/// <summary>
	/// Field 416, key bytes 0x82 0x1A.
	/// </summary>
	private tortador.SCVoiceCommanderPositionChange _voiceCommanderPositionChange = null;
	[ProtoMember(416, IsRequired = false, Name = @"voiceCommanderPositionChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCVoiceCommanderPositionChange voiceCommanderPositionChange
	{
		get { return _voiceCommanderPositionChange; }
		set { _voiceCommanderPositionChange = value; }
	}

	/// <summary>
	/// Field 417, key bytes 0x8A 0x1A.
	/// </summary>
	private tortador.SCVoiceCommanderList _voiceCommanderList = null;
	[ProtoMember(417, IsRequired = false, Name = @"voiceCommanderList", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCVoiceCommanderList voiceCommanderList
	{
		get { return _voiceCommanderList; }
		set { _voiceCommanderList = value; }
	}

	/// <summary>
	/// Field 418, key bytes 0x92 0x1A.
	/// </summary>
	private tortador.SCVoiceCallRole _voiceCallRole = null;
	[ProtoMember(418, IsRequired = false, Name = @"voiceCallRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCVoiceCallRole voiceCallRole
	{
		get { return _voiceCallRole; }
		set { _voiceCallRole = value; }
	}

	/// <summary>
	/// Field 419, key bytes 0x9A 0x1A.
	/// </summary>
	private tortador.SCVoiceRequestToSpeak _voiceRequestToSpeak = null;
	[ProtoMember(419, IsRequired = false, Name = @"voiceRequestToSpeak", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCVoiceRequestToSpeak voiceRequestToSpeak
	{
		get { return _voiceRequestToSpeak; }
		set { _voiceRequestToSpeak = value; }
	}

	/// <summary>
	/// Field 421, key bytes 0xAA 0x1A. Number 420 has no member here.
	/// </summary>
	private tortador.SCVoiceChangeSpeakMode _voiceChangeSpeakMode = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(421, IsRequired = false, Name = @"voiceChangeSpeakMode", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCVoiceChangeSpeakMode voiceChangeSpeakMode
	{
		get { return _voiceChangeSpeakMode; }
		set { _voiceChangeSpeakMode = value; }
	}

	/// <summary>
	/// Field 422, key bytes 0xB2 0x1A.
	/// </summary>
	private tortador.SCVoiceEnterChannel _voiceEnterChannel = null;
	[ProtoMember(422, IsRequired = false, Name = @"voiceEnterChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCVoiceEnterChannel voiceEnterChannel
	{
		get { return _voiceEnterChannel; }
		set { _voiceEnterChannel = value; }
	}

	/// <summary>
	/// Field 423, key bytes 0xBA 0x1A.
	/// </summary>
	private tortador.SCVoiceEndSpeak _voiceEndSpeak = null;
	[ProtoMember(423, IsRequired = false, Name = @"voiceEndSpeak", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCVoiceEndSpeak voiceEndSpeak
	{
		get { return _voiceEndSpeak; }
		set { _voiceEndSpeak = value; }
	}

	/// <summary>
	/// Field 425, key bytes 0xCA 0x1A.
	/// </summary>
	private tortador.SCVoiceCallRoleCD _voiceCallRoleCD = null;
	[ProtoMember(425, IsRequired = false, Name = @"voiceCallRoleCD", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCVoiceCallRoleCD voiceCallRoleCD
	{
		get { return _voiceCallRoleCD; }
		set { _voiceCallRoleCD = value; }
	}

	/// <summary>
	/// Field 426, key bytes 0xD2 0x1A.
	/// </summary>
	private tortador.SCVoiceCommanderPosChangeNotice _voiceCommanderPosChangeNotice = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(426, IsRequired = false, Name = @"voiceCommanderPosChangeNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCVoiceCommanderPosChangeNotice voiceCommanderPosChangeNotice
	{
		get { return _voiceCommanderPosChangeNotice; }
		set { _voiceCommanderPosChangeNotice = value; }
	}

	/// <summary>
	/// Field 414, key bytes 0xF2 0x19.
	/// </summary>
	private tortador.SCIOSSmallPayRsp _iosSmallPayRsp = null;
	[ProtoMember(414, IsRequired = false, Name = @"iosSmallPayRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCIOSSmallPayRsp iosSmallPayRsp
	{
		get { return _iosSmallPayRsp; }
		set { _iosSmallPayRsp = value; }
	}

	/// <summary>
	/// Field 429, key bytes 0xEA 0x1A. The type is spelled SCMountGetPUsh, and C# requires that
	/// exact casing.
	/// </summary>
	private tortador.SCMountGetPUsh _mountGetPush = null;
	[ProtoMember(429, IsRequired = false, Name = @"mountGetPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCMountGetPUsh mountGetPush
	{
		get { return _mountGetPush; }
		set { _mountGetPush = value; }
	}

	/// <summary>
	/// Field 430, key bytes 0xF2 0x1A.
	/// </summary>
	private tortador.SCMEquipGetPush _mequipGetPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(430, IsRequired = false, Name = @"mequipGetPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCMEquipGetPush mequipGetPush
	{
		get { return _mequipGetPush; }
		set { _mequipGetPush = value; }
	}

	/// <summary>
	/// Field 431, key bytes 0xFA 0x1A.
	/// </summary>
	private tortador.SCMEquipQuenchingRsp _mequipQuenchingRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(431, IsRequired = false, Name = @"mequipQuenchingRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCMEquipQuenchingRsp mequipQuenchingRsp
	{
		get { return _mequipQuenchingRsp; }
		set { _mequipQuenchingRsp = value; }
	}

	/// <summary>
	/// Field 432, key bytes 0x82 0x1B.
	/// </summary>
	private tortador.SCMEquipChangeRsp _mequipChangeRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(432, IsRequired = false, Name = @"mequipChangeRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCMEquipChangeRsp mequipChangeRsp
	{
		get { return _mequipChangeRsp; }
		set { _mequipChangeRsp = value; }
	}

	/// <summary>
	/// Field 439, key bytes 0xBA 0x1B.
	/// </summary>
	private tortador.SCMountChangePush _mountChangePush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(439, IsRequired = false, Name = @"mountChangePush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCMountChangePush mountChangePush
	{
		get { return _mountChangePush; }
		set { _mountChangePush = value; }
	}

	/// <summary>
	/// Field 440, key bytes 0xC2 0x1B.
	/// </summary>
	private tortador.SCGetMEquipInfoRsp _getMEquipInfoRsp = null;
	[ProtoMember(440, IsRequired = false, Name = @"getMEquipInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGetMEquipInfoRsp getMEquipInfoRsp
	{
		get { return _getMEquipInfoRsp; }
		set { _getMEquipInfoRsp = value; }
	}

	/// <summary>
	/// Field 445, key bytes 0xEA 0x1B. The team members run from 445 to 450, and then continue at
	/// 461, 463, 464, 476 and 477.
	/// </summary>
	private tortador.SCTeamDetailInfoPush _teamDetailInfoPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(445, IsRequired = false, Name = @"teamDetailInfoPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTeamDetailInfoPush teamDetailInfoPush
	{
		get { return _teamDetailInfoPush; }
		set { _teamDetailInfoPush = value; }
	}

	/// <summary>
	/// Field 446, key bytes 0xF2 0x1B.
	/// </summary>
	private tortador.SCTeamSampleInfoPush _teamSampleInfoPush = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(446, IsRequired = false, Name = @"teamSampleInfoPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTeamSampleInfoPush teamSampleInfoPush
	{
		get { return _teamSampleInfoPush; }
		set { _teamSampleInfoPush = value; }
	}

	/// <summary>
	/// Field 447, key bytes 0xFA 0x1B.
	/// </summary>
	private tortador.SCNearRoleInfoPush _nearRoleInfoPush = null;
	[ProtoMember(447, IsRequired = false, Name = @"nearRoleInfoPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCNearRoleInfoPush nearRoleInfoPush
	{
		get { return _nearRoleInfoPush; }
		set { _nearRoleInfoPush = value; }
	}

	/// <summary>
	/// Field 448, key bytes 0x82 0x1C.
	/// </summary>
	private tortador.SCJoinTeamArea _joinTeamArea = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(448, IsRequired = false, Name = @"joinTeamArea", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCJoinTeamArea joinTeamArea
	{
		get { return _joinTeamArea; }
		set { _joinTeamArea = value; }
	}

	/// <summary>
	/// Field 449, key bytes 0x8A 0x1C.
	/// </summary>
	private tortador.SCLeaveTeamArea _leaveTeamArea = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(449, IsRequired = false, Name = @"leaveTeamArea", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCLeaveTeamArea leaveTeamArea
	{
		get { return _leaveTeamArea; }
		set { _leaveTeamArea = value; }
	}

	/// <summary>
	/// Field 450, key bytes 0x92 0x1C.
	/// </summary>
	private tortador.SCTeamAreaInvite _teamAreaInvite = null;
	[ProtoMember(450, IsRequired = false, Name = @"teamAreaInvite", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTeamAreaInvite teamAreaInvite
	{
		get { return _teamAreaInvite; }
		set { _teamAreaInvite = value; }
	}

	/// <summary>
	/// Field 476, key bytes 0xE2 0x1D.
	/// </summary>
	private tortador.SCTPWorldDetailInfoPush _tpworldDetailInfoPush = null;
	[ProtoMember(476, IsRequired = false, Name = @"tpworldDetailInfoPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTPWorldDetailInfoPush tpworldDetailInfoPush
	{
		get { return _tpworldDetailInfoPush; }
		set { _tpworldDetailInfoPush = value; }
	}

	/// <summary>
	/// Field 461, key bytes 0xEA 0x1C. The property teamPworldStartPush holds a
	/// SCTeamPworldStarPush; only the type name governs parsing.
	/// </summary>
	private tortador.SCTeamPworldStarPush _teamPworldStartPush = null;
	[ProtoMember(461, IsRequired = false, Name = @"teamPworldStartPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTeamPworldStarPush teamPworldStartPush
	{
		get { return _teamPworldStartPush; }
		set { _teamPworldStartPush = value; }
	}

	/// <summary>
	/// Field 463, key bytes 0xFA 0x1C.
	/// </summary>
	private tortador.SCTeamPworldAskLeaderPush _teamPworldAskLeaderPush = null;
	[ProtoMember(463, IsRequired = false, Name = @"teamPworldAskLeaderPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTeamPworldAskLeaderPush teamPworldAskLeaderPush
	{
		get { return _teamPworldAskLeaderPush; }
		set { _teamPworldAskLeaderPush = value; }
	}

	/// <summary>
	/// Field 464, key bytes 0x82 0x1D.
	/// </summary>
	private tortador.SCTeamPworldAskMemberPush _teamPworldAskMemberPush = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(464, IsRequired = false, Name = @"teamPworldAskMemberPush", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTeamPworldAskMemberPush teamPworldAskMemberPush
	{
		get { return _teamPworldAskMemberPush; }
		set { _teamPworldAskMemberPush = value; }
	}

	/// <summary>
	/// Field 477, key bytes 0xEA 0x1D.
	/// </summary>
	private tortador.SCTeamPworldServerInfo _teamPworldServerInfo = null;
	[ProtoMember(477, IsRequired = false, Name = @"teamPworldServerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTeamPworldServerInfo teamPworldServerInfo
	{
		get { return _teamPworldServerInfo; }
		set { _teamPworldServerInfo = value; }
	}

	/// <summary>
	/// Field 465, key bytes 0x8A 0x1D.
	/// </summary>
	private tortador.SCAppraisalRsp _appraisalRsp = null;
	[ProtoMember(465, IsRequired = false, Name = @"appraisalRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCAppraisalRsp appraisalRsp
	{
		get { return _appraisalRsp; }
		set { _appraisalRsp = value; }
	}

	/// <summary>
	/// Field 466, key bytes 0x92 0x1D.
	/// </summary>
	private tortador.SCDigTreasureRsp _digTreasureRsp = null;
	[ProtoMember(466, IsRequired = false, Name = @"digTreasureRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCDigTreasureRsp digTreasureRsp
	{
		get { return _digTreasureRsp; }
		set { _digTreasureRsp = value; }
	}

	/// <summary>
	/// Field 467, key bytes 0x9A 0x1D.
	/// </summary>
	private tortador.SCGetTreasureMapInfoRsp _getTreasureMapInfoRsp = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(467, IsRequired = false, Name = @"getTreasureMapInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCGetTreasureMapInfoRsp getTreasureMapInfoRsp
	{
		get { return _getTreasureMapInfoRsp; }
		set { _getTreasureMapInfoRsp = value; }
	}

	/// <summary>
	/// Field 475, key bytes 0xDA 0x1D.
	/// </summary>
	private tortador.SCNoticeGoodsRsp _noticeGoodsRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(475, IsRequired = false, Name = @"noticeGoodsRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCNoticeGoodsRsp noticeGoodsRsp
	{
		get { return _noticeGoodsRsp; }
		set { _noticeGoodsRsp = value; }
	}

	/// <summary>
	/// Field 480, key bytes 0x82 0x1E.
	/// </summary>
	private tortador.SCQuestionnaireURLNotify _questionnaireURLNotify = null;
	[global::System.ComponentModel.DefaultValue(null)]
	[ProtoMember(480, IsRequired = false, Name = @"questionnaireURLNotify", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCQuestionnaireURLNotify questionnaireURLNotify
	{
		get { return _questionnaireURLNotify; }
		set { _questionnaireURLNotify = value; }
	}

	/// <summary>
	/// Field 481, key bytes 0x8A 0x1E. It is the highest number below 3000 in this class.
	/// </summary>
	private tortador.SCGetQuestionnaireURL _getQuestionnaireURL = null;
	[ProtoMember(481, IsRequired = false, Name = @"getQuestionnaireURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCGetQuestionnaireURL getQuestionnaireURL
	{
		get { return _getQuestionnaireURL; }
		set { _getQuestionnaireURL = value; }
	}

	/// <summary>
	/// Field 3000 is above 2047, so its key takes three bytes: (3000 &lt;&lt; 3) | 2 = 24002 is
	/// 0xC2 0xBB 0x01.
	/// </summary>
	private tortador.SCTWCloseFirstGiftRsp _twCloseFirstGiftRsp = null;
	[ProtoMember(3000, IsRequired = false, Name = "twCloseFirstGiftRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCTWCloseFirstGiftRsp twCloseFirstGiftRsp
	{
		get { return _twCloseFirstGiftRsp; }
		set { _twCloseFirstGiftRsp = value; }
	}

	/// <summary>
	/// Field 30001, key bytes 0x8A 0xD3 0x0E. (30001 &lt;&lt; 3) | 2 = 240010, which is 10 + 83 *
	/// 128 + 14 * 16384. It still fits in three bytes, because three-byte keys reach field 262143.
	/// </summary>
	private tortador.SCTaskWuxingPraiseRsp _TaskWuxingPraiseRsp = null;
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	[ProtoMember(30001, IsRequired = false, Name = @"TaskWuxingPraiseRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public tortador.SCTaskWuxingPraiseRsp TaskWuxingPraiseRsp
	{
		get { return _TaskWuxingPraiseRsp; }
		set { _TaskWuxingPraiseRsp = value; }
	}

	/// <summary>
	/// Field 30002, key bytes 0x92 0xD3 0x0E. It is the largest field number in the class and is
	/// written last whenever it is set.
	/// </summary>
	private tortador.SCDiamondIdShieldRsp _diamondIdShieldRsp = null;
	[ProtoMember(30002, IsRequired = false, Name = @"diamondIdShieldRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValueAttribute(null)]
	public tortador.SCDiamondIdShieldRsp diamondIdShieldRsp
	{
		get { return _diamondIdShieldRsp; }
		set { _diamondIdShieldRsp = value; }
	}
	/// <summary>
	/// Holds unknown fields. It stays null until protobuf-net asks for it with createIfMissing
	/// true, which happens when a read meets a number that has no member here. A body that never
	/// sees such a field never allocates it.
	/// </summary>
	private global::ProtoBuf.IExtension extensionObject;
	/// <summary>
	/// This is an explicit interface implementation, so it is reachable only through an IExtensible
	/// reference. It passes the field by ref to Extensible.GetExtensionObject, which creates the
	/// store when createIfMissing is true and otherwise returns what is there, possibly null. When
	/// the body is written again, the stored unknown fields are written back out.
	/// </summary>
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
