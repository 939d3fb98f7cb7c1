/*
 * Defines the message shapes that protobuf-net reads from and writes to the wire: plain classes
 * whose properties only store and return a private field, each mapped to a protobuf field number.
 * Some messages nest others, such as area stats inside an enter request, relive counts inside an
 * enter reply, assister entries inside a kill report and name entries inside a sync list, and
 * protobuf-net walks those links recursively as length-prefixed sub-messages. Fields marked
 * required are written even when zero, while optional fields with a default are left out when they
 * hold that default. Every class keeps an extension slot, so fields it does not declare survive a
 * read followed by a write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
    /// <summary>
    /// Sixteen stat values under tags 1 to 16, all required, so every instance writes all sixteen.
    /// For the fourteen FixedSize floats, tags 3 to 15 have a one-byte key and tag 16 a two-byte
    /// key, so those floats alone always cost 13 × 5 + 6 = 71 bytes, whatever their values.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"AreaObject")]
    public class AreaObject : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor to create the instance before it
        /// copies in the fields it reads, so any tag that is absent from the input leaves its field
        /// at zero.
        /// </summary>
        public AreaObject() { }

        private double _m_maxHP;
        /// <summary>
        /// On the wire only the tag number identifies the field. Renaming the property, or the Name
        /// string, leaves existing bytes readable, but changing the number breaks every peer that
        /// uses the old one.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"m_maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double m_maxHP
        {
            get { return _m_maxHP; }
            set { _m_maxHP = value; }
        }
        private double _m_currentHP;
        /// <summary>
        /// The setter stores whatever it is given. Nothing here clamps this value against m_maxHP,
        /// so any such rule has to be enforced by the caller.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"m_currentHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double m_currentHP
        {
            get { return _m_currentHP; }
            set { _m_currentHP = value; }
        }
        private float _m_physicalDefense;
        /// <summary>
        /// FixedSize writes the float as four raw bytes with wire type 5, after the key byte 0x1D,
        /// which is (3 &lt;&lt; 3) | 5. The size is therefore the same for 0.0 and for large
        /// values.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"m_physicalDefense", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_physicalDefense
        {
            get { return _m_physicalDefense; }
            set { _m_physicalDefense = value; }
        }
        private float _m_magicDefense;
        [ProtoMember(4, IsRequired = true, Name = @"m_magicDefense", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_magicDefense
        {
            get { return _m_magicDefense; }
            set { _m_magicDefense = value; }
        }
        private float _m_dodge;
        [ProtoMember(5, IsRequired = true, Name = @"m_dodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_dodge
        {
            get { return _m_dodge; }
            set { _m_dodge = value; }
        }
        private float _m_speed;
        [ProtoMember(6, IsRequired = true, Name = @"m_speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_speed
        {
            get { return _m_speed; }
            set { _m_speed = value; }
        }
        private float _m_parry;
        [ProtoMember(7, IsRequired = true, Name = @"m_parry", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_parry
        {
            get { return _m_parry; }
            set { _m_parry = value; }
        }
        private float _m_buffAttackedDamage;
        /// <summary>
        /// Like the other float stats, this one is required, so 0 is still written as the key plus
        /// four zero bytes rather than being skipped.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"m_buffAttackedDamage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_buffAttackedDamage
        {
            get { return _m_buffAttackedDamage; }
            set { _m_buffAttackedDamage = value; }
        }
        private float _m_critRate;
        [ProtoMember(9, IsRequired = true, Name = @"m_critRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_critRate
        {
            get { return _m_critRate; }
            set { _m_critRate = value; }
        }
        private float _m_dodgeRate;
        [ProtoMember(10, IsRequired = true, Name = @"m_dodgeRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_dodgeRate
        {
            get { return _m_dodgeRate; }
            set { _m_dodgeRate = value; }
        }
        private float _m_paBodyDamage;
        [ProtoMember(11, IsRequired = true, Name = @"m_paBodyDamage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_paBodyDamage
        {
            get { return _m_paBodyDamage; }
            set { _m_paBodyDamage = value; }
        }
        private float _m_shieldValue;
        [ProtoMember(12, IsRequired = true, Name = @"m_shieldValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_shieldValue
        {
            get { return _m_shieldValue; }
            set { _m_shieldValue = value; }
        }
        private float _m_moveSpeedAdd;
        [ProtoMember(13, IsRequired = true, Name = @"m_moveSpeedAdd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_moveSpeedAdd
        {
            get { return _m_moveSpeedAdd; }
            set { _m_moveSpeedAdd = value; }
        }
        private float _m_attackSpeedAdd;
        [ProtoMember(14, IsRequired = true, Name = @"m_attackSpeedAdd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_attackSpeedAdd
        {
            get { return _m_attackSpeedAdd; }
            set { _m_attackSpeedAdd = value; }
        }
        private float _m_physicalAttack;
        [ProtoMember(15, IsRequired = true, Name = @"m_physicalAttack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_physicalAttack
        {
            get { return _m_physicalAttack; }
            set { _m_physicalAttack = value; }
        }
        private float _m_curweapon;
        /// <summary>
        /// Tag 16 is the first tag past 15, so its key (16 &lt;&lt; 3) | 5 = 133 needs two varint
        /// bytes, 0x85 0x01. Each float field here costs five bytes, but this one costs six.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"m_curweapon", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float m_curweapon
        {
            get { return _m_curweapon; }
            set { _m_curweapon = value; }
        }

        /// <summary>
        /// Holds the raw fields whose tags this class does not declare. It stays null until
        /// protobuf-net asks for storage, and whatever it holds is written back out when the object
        /// is serialised again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// When createIfMissing is false and nothing has been stored, Extensible.GetExtensionObject
        /// returns null. When it is true, it creates the storage and assigns it through the ref
        /// parameter, so later calls return the same object.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Bundles a full AreaObject with a position and two ints. All four fields are required and are
    /// written on every send.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"CSAreaEnter")]
    public class CSAreaEnter : global::ProtoBuf.IExtensible
    {
        public CSAreaEnter() { }

        private AreaObject _areaInfo;
        /// <summary>
        /// A nested contract with DataFormat.Default is written as a length-delimited record: key
        /// 0x0A, which is tag 1 with wire type 2, then the byte count of the encoded AreaObject,
        /// then those bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"areaInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AreaObject areaInfo
        {
            get { return _areaInfo; }
            set { _areaInfo = value; }
        }
        private Possition _pos;
        [ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Possition pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _cur_hp;
        /// <summary>
        /// TwosComplement writes the value as a plain varint. For example, 300 becomes key 0x18
        /// followed by 0xAC 0x02. A negative int is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"cur_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_hp
        {
            get { return _cur_hp; }
            set { _cur_hp = value; }
        }
        private int _aid;
        [ProtoMember(4, IsRequired = true, Name = @"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int aid
        {
            get { return _aid; }
            set { _aid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required ints under tags 1 and 2. taskFinishTimesItem has the same tag layout and wire
    /// types, so the bytes of one decode as the other.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"AreaReliveTimes")]
    public class AreaReliveTimes : global::ProtoBuf.IExtensible
    {
        public AreaReliveTimes() { }

        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _times;
        [ProtoMember(2, IsRequired = true, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Reply to an area enter. It carries a 64-bit hp, a repeated list of relive counts, two
    /// required counters and an optional stime.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"SCAreaEnter")]
    public class SCAreaEnter : global::ProtoBuf.IExtensible
    {
        public SCAreaEnter() { }

        private long _hp;
        /// <summary>
        /// hp is a long, so it can carry values beyond the int range that CSAreaEnter.cur_hp can
        /// hold. Small values still take only a few varint bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        /// <summary>
        /// There is no setter, so protobuf-net adds each decoded entry to this existing list.
        /// Reading into an instance that already holds entries therefore appends to them instead of
        /// replacing them. The list is not packed: each entry is its own tag-2 record. An empty
        /// list writes nothing and reads back as empty, never null.
        /// </summary>
        private readonly List<AreaReliveTimes> _relive_times = new List<AreaReliveTimes>();
        [ProtoMember(2, Name = @"relive_times", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AreaReliveTimes> relive_times
        {
            get { return _relive_times; }
	}
        private int _perfect_relive;
        [ProtoMember(3, IsRequired = true, Name = @"perfect_relive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int perfect_relive
        {
            get { return _perfect_relive; }
            set { _perfect_relive = value; }
        }
        private int _total_relive_times;
        /// <summary>
        /// No code here ties this count to the sum of the times values in relive_times. Both are
        /// set independently by whoever builds the message.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"total_relive_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_relive_times
        {
            get { return _total_relive_times; }
            set { _total_relive_times = value; }
        }
        private int _stime;
        /// <summary>
        /// Optional with a default of 0, so 0 is not written at all. A reader cannot tell a sent 0
        /// from a missing field, because both leave stime at 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"stime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int stime
        {
            get { return _stime; }
            set { _stime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a required rid plus optional weapon ids and two repeated skill lists.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"SCAreaUpdateWeapon")]
    public class SCAreaUpdateWeapon : global::ProtoBuf.IExtensible
    {
        public SCAreaUpdateWeapon() { }

        private long _rid;
        /// <summary>
        /// Field numbers need not follow declaration order or be contiguous, because the decoder
        /// matches fields by tag. Tag 10 gives the key byte 0x50, which is (10 &lt;&lt; 3) | 0.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = @"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _weapon;
        /// <summary>
        /// Optional int: when weapon is 0, no bytes are written for it. A 0 here cannot carry a
        /// distinct meaning from an absent field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int weapon
        {
            get { return _weapon; }
            set { _weapon = value; }
        }
        private int _assis_weapon;
        [ProtoMember(2, IsRequired = false, Name = @"assis_weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int assis_weapon
        {
            get { return _assis_weapon; }
            set { _assis_weapon = value; }
        }
        private readonly List<SkillInfo> _mainweaponSkills = new List<SkillInfo>();
        /// <summary>
        /// Each SkillInfo is written as its own length-delimited record under tag 3. Decoded
        /// entries are appended to this list, which is never replaced.
        /// </summary>
        [ProtoMember(3, Name = @"mainweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillInfo> mainweaponSkills
        {
            get { return _mainweaponSkills; }
        }

        private readonly List<SkillInfo> _secondaryweaponSkills = new List<SkillInfo>();
        /// <summary>
        /// Same repeated handling as mainweaponSkills, but under tag 4, so the two lists stay apart
        /// on the wire even when their entries are interleaved.
        /// </summary>
        [ProtoMember(4, Name = @"secondaryweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillInfo> secondaryweaponSkills
        {
            get { return _secondaryweaponSkills; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One entry in SCAreaKill.assists, holding a 64-bit id, a name and an int count, all required.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"AreaAssister")]
    public class AreaAssister : global::ProtoBuf.IExtensible
    {
        public AreaAssister() { }

        private long _rid;
        [ProtoMember(1, IsRequired = true, Name = @"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private string _name;
        /// <summary>
        /// Strings are written as a length prefix followed by UTF-8 bytes. Being required, the
        /// field is written even when the string is empty.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _assist_num;
        [ProtoMember(3, IsRequired = true, Name = @"assist_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int assist_num
        {
            get { return _assist_num; }
            set { _assist_num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Kill report with required killer details, the be_kill value, a combo count and a repeated
    /// list of AreaAssister entries.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"SCAreaKill")]
    public class SCAreaKill : global::ProtoBuf.IExtensible
    {
        public SCAreaKill() { }

        private int _killerType;
        [ProtoMember(1, IsRequired = true, Name = @"killerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killerType
        {
            get { return _killerType; }
            set { _killerType = value; }
        }
        private long _killerId;
        /// <summary>
        /// killerId is a long while killerType is an int, so the two fields use varints of
        /// different maximum length. Both are written even when 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"killerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long killerId
        {
            get { return _killerId; }
            set { _killerId = value; }
        }
        private long _be_kill;
        [ProtoMember(3, IsRequired = true, Name = @"be_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long be_kill
        {
            get { return _be_kill; }
            set { _be_kill = value; }
        }
        private int _combo_kill;
        [ProtoMember(4, IsRequired = true, Name = @"combo_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combo_kill
        {
            get { return _combo_kill; }
            set { _combo_kill = value; }
        }
        /// <summary>
        /// The list has no setter, so deserialising appends AreaAssister records to it. Reusing one
        /// SCAreaKill instance for a second read accumulates the assisters from both messages.
        /// </summary>
        private readonly List<AreaAssister> _assists = new List<AreaAssister>();
        [ProtoMember(5, Name = @"assists", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AreaAssister> assists
        {
            get { return _assists; }
        }

        private string _killerName;
        /// <summary>
        /// Tag 6 follows the repeated tag 5. Because fields are matched by tag, a sender that
        /// writes killerName before assists still decodes correctly.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"killerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string killerName
        {
            get { return _killerName; }
            set { _killerName = value; }
        }
        private int _killerCountry;
        [ProtoMember(7, IsRequired = true, Name = @"killerCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killerCountry
        {
            get { return _killerCountry; }
            set { _killerCountry = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only rid and pos are required. Every other field is optional with a default, so an entry
    /// whose extra fields are all default costs only the rid and pos bytes.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"AreaName")]
    public class AreaName : global::ProtoBuf.IExtensible
    {
        public AreaName() { }

        private long _rid;
        [ProtoMember(1, IsRequired = true, Name = @"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private Position _pos;
        /// <summary>
        /// Required nested message, written length-delimited under key 0x12, which is tag 2 with
        /// wire type 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _vip;
        /// <summary>
        /// Optional int with default 0: vip = 3 is written as 0x18 0x03, while vip = 0 writes
        /// nothing and reads back as 0 from the field initialiser.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private int _country;
        [ProtoMember(4, IsRequired = false, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int country
        {
            get { return _country; }
            set { _country = value; }
        }
        private int _country_job;
        [ProtoMember(5, IsRequired = false, Name = @"country_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int country_job
        {
            get { return _country_job; }
            set { _country_job = value; }
        }
        /// <summary>
        /// The "" initialiser matches DefaultValue(""), so "" is never written, and a message
        /// without tag 6 leaves name as "" rather than null.
        /// </summary>
        private string _name = "";
        [ProtoMember(6, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _title;
        [ProtoMember(7, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// Same default pattern as name: an empty guildName is omitted, and reading a message
        /// without tag 8 leaves the initial "".
        /// </summary>
        private string _guildName = "";
        [ProtoMember(8, IsRequired = false, Name = @"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }
        private int _level;
        [ProtoMember(9, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three repeated lists in one message. enters and moves carry full AreaName entries, while
    /// leaves carries bare long values, the same type as AreaName.rid.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"SCAreaSyncName")]
    public class SCAreaSyncName : global::ProtoBuf.IExtensible
    {
        public SCAreaSyncName() { }

        private readonly List<AreaName> _enters = new List<AreaName>();
        /// <summary>
        /// Repeated AreaName under tag 1. Decoded entries are appended to this existing list.
        /// </summary>
        [ProtoMember(1, Name = @"enters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AreaName> enters
        {
            get { return _enters; }
        }

        private readonly List<AreaName> _moves = new List<AreaName>();
        /// <summary>
        /// Repeated AreaName under tag 2. It is kept separate from enters only by its tag, since
        /// both lists hold the same type.
        /// </summary>
        [ProtoMember(2, Name = @"moves", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AreaName> moves
        {
            get { return _moves; }
        }

        private readonly List<long> _leaves = new List<long>();
        /// <summary>
        /// Unpacked repeated long: each value gets its own key. For example, the values 5 and 7 are
        /// written as 0x18 0x05 0x18 0x07, and an empty list writes no bytes.
        /// </summary>
        [ProtoMember(3, Name = @"leaves", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> leaves
        {
            get { return _leaves; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One optional bool. When in_cwar is false, the whole message encodes to zero bytes.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"CSAreaStatus")]
    public class CSAreaStatus : global::ProtoBuf.IExtensible
    {
        public CSAreaStatus() { }

        private bool _in_cwar;
        /// <summary>
        /// A bool uses a varint: true is written as 0x08 0x01, and false is omitted because it
        /// equals the default.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"in_cwar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool in_cwar
        {
            get { return _in_cwar; }
            set { _in_cwar = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same tag, type and default as CSAreaStatus, so the bytes of either message decode as the
    /// other.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"SCAreaStatus")]
    public class SCAreaStatus : global::ProtoBuf.IExtensible
    {
        public SCAreaStatus() { }

        private bool _in_cwar;
        [ProtoMember(1, IsRequired = false, Name = @"in_cwar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool in_cwar
        {
            get { return _in_cwar; }
            set { _in_cwar = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one optional bool under tag 1. It is omitted when false.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"CSAreaReconnect")]
    public class CSAreaReconnect : global::ProtoBuf.IExtensible
    {
        public CSAreaReconnect() { }

        private bool _last_relive_type;
        [ProtoMember(1, IsRequired = false, Name = @"last_relive_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool last_relive_type
        {
            get { return _last_relive_type; }
            set { _last_relive_type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Declares tag 1 as an int, whereas CSAreaReconnect declares it as a bool. Both use a varint,
    /// so a bool true sent as 1 would read here as 1.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"SCAreaReconnect")]
    public class SCAreaReconnect : global::ProtoBuf.IExtensible
    {
        public SCAreaReconnect() { }

        private int _last_relive_type;
        [ProtoMember(1, IsRequired = false, Name = @"last_relive_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_relive_type
        {
            get { return _last_relive_type; }
            set { _last_relive_type = value; }
        }
        private int _area_id;
        /// <summary>
        /// Optional with default 0: an area_id of 0 is not sent, and a missing tag leaves area_id
        /// at 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int area_id
        {
            get { return _area_id; }
            set { _area_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required ints, both written even when 0, so the smallest encoding is four bytes: 0x08
    /// 0x00 0x10 0x00.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"CSCountryPickSalary")]
    public class CSCountryPickSalary : global::ProtoBuf.IExtensible
    {
        public CSCountryPickSalary() { }

        private int _job;
        [ProtoMember(1, IsRequired = true, Name = @"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only a repeated list of CSItem under tag 1. An empty list yields a zero-byte message, and
    /// reading into a reused instance appends items.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"SCCountryPickSalary")]
    public class SCCountryPickSalary : global::ProtoBuf.IExtensible
    {
        public SCCountryPickSalary() { }

        private readonly List<CSItem> _items = new List<CSItem>();
        [ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItem> items
        {
            get { return _items; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Two required ints with the same layout as AreaReliveTimes, so each entry always costs at
    /// least four bytes.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"taskFinishTimesItem")]
    public class taskFinishTimesItem : global::ProtoBuf.IExtensible
    {
        public taskFinishTimesItem() { }

        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _times;
        [ProtoMember(2, IsRequired = true, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Repeated taskFinishTimesItem entries plus an optional level that is omitted when 0.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"SCTaskFinishedTimes")]
    public class SCTaskFinishedTimes : global::ProtoBuf.IExtensible
    {
        public SCTaskFinishedTimes() { }

        private readonly List<taskFinishTimesItem> _items = new List<taskFinishTimesItem>();
        [ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<taskFinishTimesItem> items
        {
            get { return _items; }
        }
        private int _level;
        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Six required ints under tags 1 to 6. Each is written even at 0, so the smallest encoding is
    /// six key bytes plus six one-byte zeros, which is 12 bytes.
    /// </summary>
    [SerializableAttribute, ProtoContract(Name = @"SCTodayTaskFinishedTimes")]
    public class SCTodayTaskFinishedTimes : global::ProtoBuf.IExtensible
    {
        public SCTodayTaskFinishedTimes() { }

        private int _experiment;
        [ProtoMember(1, IsRequired = true, Name = @"experiment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int experiment
        {
            get { return _experiment; }
            set { _experiment = value; }
        }
        private int _pantaohui;
        [ProtoMember(2, IsRequired = true, Name = @"pantaohui", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pantaohui
        {
            get { return _pantaohui; }
            set { _pantaohui = value; }
        }
        private int _set_fire;
        [ProtoMember(3, IsRequired = true, Name = @"set_fire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int set_fire
        {
            get { return _set_fire; }
            set { _set_fire = value; }
        }
        private int _intelligence;
        [ProtoMember(4, IsRequired = true, Name = @"intelligence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int intelligence
        {
            get { return _intelligence; }
            set { _intelligence = value; }
        }
        private int _steal_book;
        [ProtoMember(5, IsRequired = true, Name = @"steal_book", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int steal_book
        {
            get { return _steal_book; }
            set { _steal_book = value; }
        }
        private int _letter;
        [ProtoMember(6, IsRequired = true, Name = @"letter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int letter
        {
            get { return _letter; }
            set { _letter = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
