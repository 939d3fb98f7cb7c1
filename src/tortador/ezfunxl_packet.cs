/*
 * Declares protobuf-net data contracts that carry entity ids, positions, inputs, skill references,
 * damage pops, damage and pet damage results, buffs and attribute changes, with each member bound
 * to a fixed wire field number. The types nest rather than call one another. DamagePopInfoItem
 * lists sit inside DamagePopInfo, and DamagePopInfo lists sit inside both input messages.
 * PvpSkillInfo is shared by the input and attack-damage messages, while DamageInfo, PetDamageInfo,
 * BuffInfo and AttrChangedInfo are carried by wrapper messages. SCChanllengeInput and
 * SCChanllengeNormalAttackDamage repeat a CS counterpart's fields and add a 64-bit id under field
 * 100.
 */
using System;
using System.IO.Compression;
using System.Collections.Generic;
using System.Security;

namespace tortador
{
/// <summary>
/// Pairs an id with a current position and an optional pet id. The id uses field number 100, so its
/// key needs two bytes on the wire: (100 &lt;&lt; 3) | 0 = 800, encoded as the varint bytes 0xA0
/// 0x06. Fields numbered 1 to 15 fit their key in a single byte.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"SCChanllengeMove")]
public class SCChanllengeMove : ProtoBuf.IExtensible
{
    private long _rid;
    /// <summary>
    /// Because the member is required, it is written even when it holds 0, so the two-byte key plus
    /// value is always sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
        get { return _rid; }
        set { _rid = value; }
    }
    /// <summary>
    /// No initializer, so a newly constructed message holds null here until a caller assigns a
    /// position.
    /// </summary>
    private Possition _posNow;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"posNow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Possition posNow
    {
        get { return _posNow; }
        set { _posNow = value; }
    }
    /// <summary>
    /// Optional with a DefaultValue of 0. protobuf-net skips the field when the value equals that
    /// default, and a reader that finds it absent keeps 0, so a zero pet id and a pet id that was
    /// never sent look the same to the receiver.
    /// </summary>
    private long _pet_id = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long pet_id
    {
        get { return _pet_id; }
        set { _pet_id = value; }
    }
    /// <summary>
    /// Stores fields read from the wire that match no member of this class, so re-serializing the
    /// object writes them back out instead of dropping them.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Extensible.GetExtensionObject creates the store on first use only when createIfMissing is
    /// true. With false it returns the current store, which stays null until some unknown field has
    /// been kept.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// One entry of a damage pop: a crit flag, a damage amount, an optional step and a count. Field
/// numbers start at 2 and skip 4 and 5. A reader stores any such unmatched field it meets in the
/// extension object.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"DamagePopInfoItem")]
public class DamagePopInfoItem : ProtoBuf.IExtensible
{
    /// <summary>
    /// A bool goes out as a one-byte varint, 0 or 1. Because the member is required, false is still
    /// written.
    /// </summary>
    private bool _crit;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool crit
    {
        get { return _crit; }
        set { _crit = value; }
    }
    /// <summary>
    /// TwosComplement writes the int as a plain varint. For example, 300 takes two bytes (0xAC
    /// 0x02), while a negative amount such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    private int _damage;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int damage
    {
        get { return _damage; }
        set { _damage = value; }
    }
    /// <summary>
    /// Optional, so a step of 0 is left out of the output entirely and reads back as 0.
    /// </summary>
    private int _step = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int step
    {
        get { return _step; }
        set { _step = value; }
    }
    /// <summary>
    /// Required like crit and damage, so a count of 0 is still sent explicitly.
    /// </summary>
    private int _times;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
        get { return _times; }
        set { _times = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Groups damage pop items under one id with an optional target type. This type is itself the
/// element type of the damagePotInfo lists in both input messages, so it sits one level below them
/// in the nesting.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"DamagePopInfo")]
public class DamagePopInfo : ProtoBuf.IExtensible
{
    private long _rid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
        get { return _rid; }
        set { _rid = value; }
    }
    /// <summary>
    /// The list is created once and has no setter. protobuf-net therefore fills it by adding to
    /// this instance during deserialization, and callers add items rather than replace the list.
    /// Each item is written as its own length-delimited occurrence of field 2, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DamagePopInfoItem> _damagesPop = new global::System.Collections.Generic.List<DamagePopInfoItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"damagesPop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DamagePopInfoItem> damagesPop
    {
        get { return _damagesPop; }
    }
  
    /// <summary>
    /// Optional int defaulting to 0, so 0 is never written and an absent field reads back as 0.
    /// </summary>
    private int _targetType = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
        get { return _targetType; }
        set { _targetType = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries an input code together with an optional skill, position, damage pops, type, angle,
/// target position and pet id. Only input is required, so the smallest valid body is just field 1:
/// input 5 encodes as the two bytes 0x08 0x05.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"CSChanllengeInput")]
public class CSChanllengeInput : ProtoBuf.IExtensible
{
    private int _input;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"input", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int input
    {
        get { return _input; }
        set { _input = value; }
    }

    /// <summary>
    /// Starts null. A null skill is left out of the output, and a message read without field 2
    /// leaves it null, so code reading it has to allow for null.
    /// </summary>
    private PvpSkillInfo _skillInfo;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PvpSkillInfo skillInfo
    {
        get { return _skillInfo; }
        set { _skillInfo = value; }
    }
    /// <summary>
    /// posNow is typed Possition, while posTarget below is typed Position; these are separate
    /// declared types. A null value here is not written.
    /// </summary>
    private Possition _posNow = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posNow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Possition posNow
    {
        get { return _posNow; }
        set { _posNow = value; }
    }
    /// <summary>
    /// Getter-only and initialized once, like damagesPop in DamagePopInfo. Deserializing appends
    /// each field 4 occurrence in wire order, and each DamagePopInfo brings its own nested list of
    /// items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DamagePopInfo> _damagePotInfo = new global::System.Collections.Generic.List<DamagePopInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"damagePotInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DamagePopInfo> damagePotInfo
    {
        get { return _damagePotInfo; }
    }
  
    /// <summary>
    /// Optional int with default 0, so only non-zero values reach the wire.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
        get { return _type; }
        set { _type = value; }
    }
    /// <summary>
    /// FixedSize writes the float as a 4-byte IEEE 754 value with wire type 5, so its size does not
    /// depend on the value. The key byte is (6 &lt;&lt; 3) | 5 = 53. An angle of exactly 0.0 equals
    /// the default and is omitted.
    /// </summary>
    private float _angle = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"angle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float angle
    {
        get { return _angle; }
        set { _angle = value; }
    }
    /// <summary>
    /// Null by default and skipped when null. When set, it is written as a nested length-delimited
    /// field 7.
    /// </summary>
    private Position _posTarget = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"posTarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Position posTarget
    {
        get { return _posTarget; }
        set { _posTarget = value; }
    }
    /// <summary>
    /// Declared int here but long in SCChanllengeMove. Both travel as varints under their own field
    /// numbers.
    /// </summary>
    private int _pet_id = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
        get { return _pet_id; }
        set { _pet_id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Repeats CSChanllengeInput's eight members under the same field numbers and types, and adds
/// targetRid under field 100, which is required only in this type.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"SCChanllengeInput")]
public class SCChanllengeInput : ProtoBuf.IExtensible
{
    private long _targetRid;
    /// <summary>
    /// Field 100 gives a two-byte key, 0xA0 0x06, because the key value 800 exceeds the single-byte
    /// varint range of 0 to 127.
    /// </summary>
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"targetRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetRid
    {
        get { return _targetRid; }
        set { _targetRid = value; }
    }
    private int _input;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"input", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int input
    {
        get { return _input; }
        set { _input = value; }
    }

    /// <summary>
    /// Starts null and is omitted while null; a reader leaves it null when field 2 is absent.
    /// </summary>
    private PvpSkillInfo _skillInfo;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PvpSkillInfo skillInfo
    {
        get { return _skillInfo; }
        set { _skillInfo = value; }
    }
    private Possition _posNow = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posNow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Possition posNow
    {
        get { return _posNow; }
        set { _posNow = value; }
    }
    /// <summary>
    /// Same getter-only list pattern as in CSChanllengeInput. Callers add DamagePopInfo entries
    /// rather than assign a new list, and each entry is written as a separate field 4 occurrence.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DamagePopInfo> _damagePotInfo = new global::System.Collections.Generic.List<DamagePopInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"damagePotInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DamagePopInfo> damagePotInfo
    {
        get { return _damagePotInfo; }
    }
  
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
        get { return _type; }
        set { _type = value; }
    }
    /// <summary>
    /// Written as a fixed 4-byte float under field 6. The default 0.0 is not written.
    /// </summary>
    private float _angle = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"angle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float angle
    {
        get { return _angle; }
        set { _angle = value; }
    }
    /// <summary>
    /// Optional nested position, skipped while null.
    /// </summary>
    private Position _posTarget = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"posTarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Position posTarget
    {
        get { return _posTarget; }
        set { _posTarget = value; }
    }
    /// <summary>
    /// Optional and omitted while 0, so a reader cannot tell 0 from absence.
    /// </summary>
    private int _pet_id = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
        get { return _pet_id; }
        set { _pet_id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Has no members of its own, so serializing a fresh instance produces zero bytes. Any fields a
/// reader meets here are kept only in the extension object.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"CSChanllengeDamagePop")]
public class CSChanllengeDamagePop : ProtoBuf.IExtensible
{

    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// All three members are optional ints defaulting to 0, so an instance with id, step and key all
/// zero has an empty body. When nested and non-null it is still written as a key plus zero length;
/// under field 2 of CSChanllengeInput that is the bytes 0x12 0x00.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"PvpSkillInfo")]
public class PvpSkillInfo : ProtoBuf.IExtensible
{
    /// <summary>
    /// Omitted from output while 0.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
        get { return _id; }
        set { _id = value; }
    }
    private int _step = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int step
    {
        get { return _step; }
        set { _step = value; }
    }
    /// <summary>
    /// Like id and step, key is only written when non-zero.
    /// </summary>
    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
        get { return _key; }
        set { _key = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Describes one buff application. The five required members, bid, type, id, targetRid and
/// carriaerRid, are always written. The five optional ones that follow are omitted while they hold
/// 0.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"BuffInfo")]
public class BuffInfo : ProtoBuf.IExtensible
{
    private int _bid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bid
    {
        get { return _bid; }
        set { _bid = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
        get { return _type; }
        set { _type = value; }
    }
    private int _id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
        get { return _id; }
        set { _id = value; }
    }
    /// <summary>
    /// Two 64-bit ids, targetRid and carriaerRid, are both required, so each always costs a key
    /// byte plus a varint of one to ten bytes.
    /// </summary>
    private long _targetRid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"targetRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetRid
    {
        get { return _targetRid; }
        set { _targetRid = value; }
    }
    private long _carriaerRid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"carriaerRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long carriaerRid
    {
        get { return _carriaerRid; }
        set { _carriaerRid = value; }
    }
    /// <summary>
    /// curHP is optional here, so an HP of exactly 0 is not written and reads back as 0, the same
    /// as when the field is missing.
    /// </summary>
    private long _curHP = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"curHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long curHP
    {
        get { return _curHP; }
        set { _curHP = value; }
    }
    private int _relive = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"relive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relive
    {
        get { return _relive; }
        set { _relive = value; }
    }
    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
        get { return _key; }
        set { _key = value; }
    }
    private int _targetType = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
        get { return _targetType; }
        set { _targetType = value; }
    }
    /// <summary>
    /// Optional int; a value of 0 is not written.
    /// </summary>
    private int _cc_times = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"cc_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cc_times
    {
        get { return _cc_times; }
        set { _cc_times = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// One hit result on a target: a required id, HP change and current HP, followed by optional flags
/// that are only written when set. isImmune is declared int, unlike the bool flags beside it, and
/// is written as a varint.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"DamageInfo")]
public class DamageInfo : ProtoBuf.IExtensible
{
    private long _targetRid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"targetRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetRid
    {
        get { return _targetRid; }
        set { _targetRid = value; }
    }
    /// <summary>
    /// A negative change is sign-extended to 64 bits before varint encoding. For example, -50 costs
    /// ten bytes, whereas +50 takes one.
    /// </summary>
    private long _hpChanged;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hpChanged", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long hpChanged
    {
        get { return _hpChanged; }
        set { _hpChanged = value; }
    }
    /// <summary>
    /// Required, so a current HP of 0 is still written explicitly, unlike the optional curHP in
    /// BuffInfo.
    /// </summary>
    private long _curHP;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"curHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long curHP
    {
        get { return _curHP; }
        set { _curHP = value; }
    }
    /// <summary>
    /// Each optional bool here defaults to false. Only true values are written, as the single byte
    /// 0x01 after the key.
    /// </summary>
    private bool _isCrit = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isCrit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isCrit
    {
        get { return _isCrit; }
        set { _isCrit = value; }
    }
    private bool _isCollapse = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isCollapse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isCollapse
    {
        get { return _isCollapse; }
        set { _isCollapse = value; }
    }
    private bool _isAddBlood = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isAddBlood", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isAddBlood
    {
        get { return _isAddBlood; }
        set { _isAddBlood = value; }
    }
    private bool _isParry = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isParry", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isParry
    {
        get { return _isParry; }
        set { _isParry = value; }
    }
    /// <summary>
    /// Optional int defaulting to 0; any non-zero value, including values other than 1, is written
    /// as a varint.
    /// </summary>
    private int _isImmune = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isImmune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isImmune
    {
        get { return _isImmune; }
        set { _isImmune = value; }
    }
    private int _relive = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"relive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relive
    {
        get { return _relive; }
        set { _relive = value; }
    }
    private int _targetType = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
        get { return _targetType; }
        set { _targetType = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Three required members, all written on every serialization. It is the single payload of both pet
/// attack-damage messages.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"PetDamageInfo")]
public class PetDamageInfo : ProtoBuf.IExtensible
{
    private int _pet_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
        get { return _pet_id; }
        set { _pet_id = value; }
    }
    private long _curHP;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"curHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long curHP
    {
        get { return _curHP; }
        set { _curHP = value; }
    }
    private long _rid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
        get { return _rid; }
        set { _rid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reports a change to one attribute of a target. The attribute kind and value kind are ints, the
/// change and resulting value are doubles, and then come optional HP, relive and target type.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"AttrChangedInfo")]
public class AttrChangedInfo : ProtoBuf.IExtensible
{
    private long _targetRid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"targetRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long targetRid
    {
        get { return _targetRid; }
        set { _targetRid = value; }
    }
    private int _attrType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"attrType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attrType
    {
        get { return _attrType; }
        set { _attrType = value; }
    }
    private int _valueType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"valueType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int valueType
    {
        get { return _valueType; }
        set { _valueType = value; }
    }
    private double _valueChanged;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"valueChanged", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double valueChanged
    {
        get { return _valueChanged; }
        set { _valueChanged = value; }
    }
    private double _curValue;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"curValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double curValue
    {
        get { return _curValue; }
        set { _curValue = value; }
    }
    /// <summary>
    /// curHP is a double here, while BuffInfo, DamageInfo and PetDamageInfo hold it as long.
    /// </summary>
    private double _curHP = default(double);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"curHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double curHP
    {
        get { return _curHP; }
        set { _curHP = value; }
    }
    private int _relive = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"relive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relive
    {
        get { return _relive; }
        set { _relive = value; }
    }
    private int _targetType = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetType
    {
        get { return _targetType; }
        set { _targetType = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Pairs an optional skill reference with any number of DamageInfo results. An instance with a null
/// skill and an empty list serializes to zero bytes.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"CSChanllengeNormalAttackDamage")]
public class CSChanllengeNormalAttackDamage : ProtoBuf.IExtensible
{
    private PvpSkillInfo _skill = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PvpSkillInfo skill
    {
        get { return _skill; }
        set { _skill = value; }
    }
    /// <summary>
    /// Getter-only list; each DamageInfo is written as its own length-delimited field 2, and a
    /// reader appends them in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DamageInfo> _damages = new global::System.Collections.Generic.List<DamageInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"damages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DamageInfo> damages
    {
        get { return _damages; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Wraps one required PetDamageInfo under field 1 named damages. SCChanllengePetNormalAttackDamage
/// carries the same type under the same field number with the name damage_info, so the two share
/// one wire layout.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"CSChanllengePetNormalAttackDamage")]
public class CSChanllengePetNormalAttackDamage : ProtoBuf.IExtensible
{
    /// <summary>
    /// Starts null and has no initializer, so a caller assigns a PetDamageInfo before this message
    /// carries any pet data.
    /// </summary>
    private PetDamageInfo _damages;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"damages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PetDamageInfo damages
    {
        get { return _damages; }
        set { _damages = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// The same layout as the CS pet message: a single required PetDamageInfo under field 1.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"SCChanllengePetNormalAttackDamage")]
public class SCChanllengePetNormalAttackDamage : ProtoBuf.IExtensible
{
    private PetDamageInfo _damage_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"damage_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PetDamageInfo damage_info
    {
        get { return _damage_info; }
        set { _damage_info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries only a repeated list of ChanllengeObject entries under field 1. An empty result
/// serializes to zero bytes.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"SCChanllengeNormalAttack")]
public class SCChanllengeNormalAttack : ProtoBuf.IExtensible
{
    /// <summary>
    /// Getter-only and created once; deserializing adds each field 1 occurrence to this instance in
    /// wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChanllengeObject> _result = new global::System.Collections.Generic.List<ChanllengeObject>();
    [global::ProtoBuf.ProtoMember(1, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChanllengeObject> result
    {
        get { return _result; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Repeats CSChanllengeNormalAttackDamage's skill and damages under fields 1 and 2, and adds a
/// required rid under field 100 with a two-byte key.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"SCChanllengeNormalAttackDamage")]
public class SCChanllengeNormalAttackDamage : ProtoBuf.IExtensible
{
    private long _rid;
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
        get { return _rid; }
        set { _rid = value; }
    }
    private PvpSkillInfo _skill = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PvpSkillInfo skill
    {
        get { return _skill; }
        set { _skill = value; }
    }
    /// <summary>
    /// Same append-only list as the CS form; an empty list contributes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DamageInfo> _damages = new global::System.Collections.Generic.List<DamageInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"damages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DamageInfo> damages
    {
        get { return _damages; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Batches buff records and attribute changes with an optional pet id. Fields 1 and 2 are repeated,
/// so a reader appends every occurrence, in wire order, to buff and attrs respectively.
/// </summary>
[Serializable]
[ProtoBuf.ProtoContract(Name=@"CSChanllengeBuffChangedAttr")]
public class CSChanllengeBuffChangedAttr : ProtoBuf.IExtensible
{
    private readonly global::System.Collections.Generic.List<BuffInfo> _buff = new global::System.Collections.Generic.List<BuffInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuffInfo> buff
    {
        get { return _buff; }
    }
  
    /// <summary>
    /// The attrs list is independent of buff; the two lists can have different lengths, and nothing
    /// here pairs entries by index.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AttrChangedInfo> _attrs = new global::System.Collections.Generic.List<AttrChangedInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrChangedInfo> attrs
    {
        get { return _attrs; }
    }
  
    /// <summary>
    /// Optional and omitted while 0, so a batch with no pet id sends only its two lists.
    /// </summary>
    private int _pet_id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
        get { return _pet_id; }
        set { _pet_id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
