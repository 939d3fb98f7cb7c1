/*
 * Protobuf-net message that gathers twenty-five tagged fields. Thirteen are repeated lists (cards,
 * team, four skill lists, new_equips, shipin, allAvatars, fuwenInfo, avatar_own, mounts, mequips),
 * eleven are single nested messages that stay null until set or read, and one is the online flag.
 * Reading appends to the read-only lists in place and assigns the nested references. Writing walks
 * the tags and leaves out empty lists and null references. ExpeditionOpponent embeds this message
 * through its detailInfo field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DetailInfo")]
  public partial class DetailInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Public parameterless constructor that protobuf-net can use to create the instance before
    /// filling it from the stream.
    /// </summary>
    public DetailInfo() {}

    /// <summary>
    /// Each list field is readonly and has no setter, so it is never null. Deserialization appends
    /// decoded items to this same instance, and callers change the contents with Add or Clear.
    /// Merging a second stream into an existing object therefore adds to what is already there
    /// instead of replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.CardInfo_one> _cards = new global::System.Collections.Generic.List<global::tortador.CardInfo_one>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.CardInfo_one> cards
    {
      get { return _cards; }
    }
    /// <summary>
    /// Like every repeated field here, team is not packed. Each element is written as its own
    /// length-prefixed entry behind a one-byte key, because tags 1 to 15 fit in one key byte.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.CardTeam_one> _team = new global::System.Collections.Generic.List<global::tortador.CardTeam_one>();
    [global::ProtoBuf.ProtoMember(2, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.CardTeam_one> team
    {
      get { return _team; }
    }
    /// <summary>
    /// Tags 3 to 6 hold four separate SkillInfo lists of the same type, and only the tag number
    /// tells them apart on the wire. Swapping two tag numbers would move skills between lists when
    /// existing serialized data is read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.SkillInfo> _mainweaponSkills = new global::System.Collections.Generic.List<global::tortador.SkillInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mainweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.SkillInfo> mainweaponSkills
    {
      get { return _mainweaponSkills; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.SkillInfo> _secondaryweaponSkills = new global::System.Collections.Generic.List<global::tortador.SkillInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"secondaryweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.SkillInfo> secondaryweaponSkills
    {
      get { return _secondaryweaponSkills; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.SkillInfo> _defendweaponSkills = new global::System.Collections.Generic.List<global::tortador.SkillInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"defendweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.SkillInfo> defendweaponSkills
    {
      get { return _defendweaponSkills; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.SkillInfo> _defendsecondaryweaponSkills = new global::System.Collections.Generic.List<global::tortador.SkillInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"defendsecondaryweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.SkillInfo> defendsecondaryweaponSkills
    {
      get { return _defendsecondaryweaponSkills; }
    }
    /// <summary>
    /// Every nested message field starts as null and stays null when its tag is absent from the
    /// input, so readers must check before dereferencing. A null value is left out when writing.
    /// </summary>
    private global::tortador.ArtifactInfo _artifactInfo = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"artifactInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.ArtifactInfo artifactInfo
    {
      get { return _artifactInfo; }
      set { _artifactInfo = value; }
    }
    /// <summary>
    /// gemInfo, fetterInfo, phalanxData and titleInfo reuse whole SCxxxRsp message types as
    /// embedded values, so any field added to those types is also carried inside DetailInfo.
    /// </summary>
    private global::tortador.SCGemInfoRsp _gemInfo = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.SCGemInfoRsp gemInfo
    {
      get { return _gemInfo; }
      set { _gemInfo = value; }
    }
    private global::tortador.SCFetterInfoRsp _fetterInfo = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fetterInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.SCFetterInfoRsp fetterInfo
    {
      get { return _fetterInfo; }
      set { _fetterInfo = value; }
    }
    private global::tortador.SCPhalanxDataRsp _phalanxData = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"phalanxData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.SCPhalanxDataRsp phalanxData
    {
      get { return _phalanxData; }
      set { _phalanxData = value; }
    }
    private global::tortador.CheckRank _ranks = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.CheckRank ranks
    {
      get { return _ranks; }
      set { _ranks = value; }
    }
    private global::tortador.WingInfo _wing = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"wing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.WingInfo wing
    {
      get { return _wing; }
      set { _wing = value; }
    }
    private global::tortador.Avatar _avatar = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.Avatar avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// new_equips (tag 14) holds Equip messages, whose refine list sits at tag 8. This is a
    /// different type from EquipItem, even though both carry equip_id.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.Equip> _new_equips = new global::System.Collections.Generic.List<global::tortador.Equip>();
    [global::ProtoBuf.ProtoMember(14, Name=@"new_equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.Equip> new_equips
    {
      get { return _new_equips; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.ShiPinInfo> _shipin = new global::System.Collections.Generic.List<global::tortador.ShiPinInfo>();
    [global::ProtoBuf.ProtoMember(15, Name=@"shipin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.ShiPinInfo> shipin
    {
      get { return _shipin; }
    }
    /// <summary>
    /// Tags 16 and above need a two-byte key, since (16 &lt;&lt; 3) | 0 = 128 takes two varint
    /// bytes. Each unpacked int here therefore costs two key bytes plus its value. Three avatar ids
    /// below 128 take 3 × (2 + 1) = 9 bytes, and a negative id takes ten value bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _allAvatars = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(16, Name=@"allAvatars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> allAvatars
    {
      get { return _allAvatars; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.fuwenPosInfo> _fuwenInfo = new global::System.Collections.Generic.List<global::tortador.fuwenPosInfo>();
    [global::ProtoBuf.ProtoMember(17, Name=@"fuwenInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.fuwenPosInfo> fuwenInfo
    {
      get { return _fuwenInfo; }
    }
    private global::tortador.SCTitleInfoRsp _titleInfo = null;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"titleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.SCTitleInfoRsp titleInfo
    {
      get { return _titleInfo; }
      set { _titleInfo = value; }
    }
    private global::tortador.OpponentBattle _battleInfo = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"battleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.OpponentBattle battleInfo
    {
      get { return _battleInfo; }
      set { _battleInfo = value; }
    }
    private global::tortador.OpponentCountry _countryInfo = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"countryInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.OpponentCountry countryInfo
    {
      get { return _countryInfo; }
      set { _countryInfo = value; }
    }
    /// <summary>
    /// online has no DefaultValue attribute. Its backing field starts false, so a message without
    /// tag 21 leaves it false.
    /// </summary>
    private bool _online = default(bool);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool online
    {
      get { return _online; }
      set { _online = value; }
    }
    /// <summary>
    /// avatar_own (tag 22) and allAvatars (tag 16) are both plain int lists. Nothing in this class
    /// links or deduplicates them, and duplicate ids are kept in the order they were read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _avatar_own = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(22, Name=@"avatar_own", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> avatar_own
    {
      get { return _avatar_own; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.Mount> _mounts = new global::System.Collections.Generic.List<global::tortador.Mount>();
    [global::ProtoBuf.ProtoMember(23, Name=@"mounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.Mount> mounts
    {
      get { return _mounts; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.MEquip> _mequips = new global::System.Collections.Generic.List<global::tortador.MEquip>();
    [global::ProtoBuf.ProtoMember(24, Name=@"mequips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.MEquip> mequips
    {
      get { return _mequips; }
    }
    /// <summary>
    /// pet is the highest tag, 25. A new field must take an unused number, because reusing any of 1
    /// to 25 would misread stored data.
    /// </summary>
    private global::tortador.PetTeamInfo _pet = null;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.PetTeamInfo pet
    {
      get { return _pet; }
      set { _pet = value; }
    }
    /// <summary>
    /// Holds fields from the stream whose tags this class does not declare. Protobuf-net creates it
    /// on demand through GetExtensionObject and writes its contents back out, so unknown tags pass
    /// through a read and write unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. With createIfMissing false it returns null when no unknown field has been read.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
