/*
 * Defines protobuf-net row and list contracts: ResEquipInfo, ResEquipInforandom keyed by a nested
 * ResEquipInfoID, ResLevelContribution keyed by a nested ResLevelContributionID, and ResProsperity
 * keyed by an int. ResEquipRandomList, ResLevelContributionList and ResProsperityList each wrap
 * one repeated list of those rows. Scalar ints are not kept in plain fields but in EvalueInit
 * objects, and every property get and set goes through their m_value. Repeated int fields keep a
 * plain List<int> for protobuf-net to fill, and once it has items the getter hands out an
 * EvalueListInt built from it. ResLevelContributionID overrides equality and hashing on its two
 * ints so that instances compare by value.
 */
using System;
using System.Collections.Generic;

namespace zenrelin
{
    /// <summary>
    /// Seventeen required int members plus a repeated deequip list of Item messages. Tags run 1 to
    /// 16, then deequip at 17 and type at 18; protobuf-net lays out the wire by these tags, not by
    /// declaration order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResEquipInfo")]
    public class ResEquipInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly list that protobuf-net appends to while reading, through the get-only deequip
        /// property.
        /// </summary>
        private readonly System.Collections.Generic.List<Item> _deequip = new System.Collections.Generic.List<Item>();
        private global::ProtoBuf.IExtension extensionObject;

        public ResEquipInfo(){}
        
        /// <summary>
        /// Each field starts as a new EvalueInit(0), so a fresh row reads 0 for every member and no
        /// property meets a null wrapper. These initialisers run before any constructor body, even
        /// though they appear after the constructor.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        private EvalueInit _pos = new EvalueInit(0);
        private EvalueInit _quality = new EvalueInit(0);
        private EvalueInit _level = new EvalueInit(0);
        private EvalueInit _hp = new EvalueInit(0);
        private EvalueInit _attack = new EvalueInit(0);
        private EvalueInit _defense = new EvalueInit(0);
        private EvalueInit _magicDefense = new EvalueInit(0);
        private EvalueInit _crit = new EvalueInit(0);
        private EvalueInit _hit = new EvalueInit(0);
        private EvalueInit _dodge = new EvalueInit(0);
        private EvalueInit _score = new EvalueInit(0);
        private EvalueInit _minRange = new EvalueInit(0);
        private EvalueInit _maxRange = new EvalueInit(0);
        private EvalueInit _rate = new EvalueInit(0);
        private EvalueInit _buffid = new EvalueInit(0);
        private EvalueInit _type = new EvalueInit(0);

        /// <summary>
        /// Get and set touch only _ID.m_value and never replace the wrapper object. protobuf-net
        /// reads and writes the int through these accessors like any plain property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos.m_value; }
            set { _pos.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp.m_value; }
            set { _hp.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        /// <summary>
        /// minRange and maxRange are stored independently; this class keeps no rule between them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="minRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minRange
        {
            get { return _minRange.m_value; }
            set { _minRange.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name="maxRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxRange
        {
            get { return _maxRange.m_value; }
            set { _maxRange.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name="rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rate
        {
            get { return _rate.m_value; }
            set { _rate.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name="buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buffid
        {
            get { return _buffid.m_value; }
            set { _buffid.m_value = value; }
        }
        /// <summary>
        /// Get-only repeated member: decoded Item entries are added to _deequip, and an empty list
        /// is written as no field at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, Name="deequip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::zenrelin.Item> deequip
        {
            get { return _deequip; }
        }

        /// <summary>
        /// Declared after deequip and tagged 18, so on the wire it follows the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }

        /// <summary>
        /// Same unknown-field store as the other contracts; each instance keeps its own
        /// extensionObject.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds the ResEquipInforandom rows in one repeated field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResEquipRandomList")]
    public class ResEquipRandomList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created up front so that list is never null and protobuf-net can fill it in place.
        /// </summary>
        private readonly System.Collections.Generic.List<ResEquipInforandom> _list = new System.Collections.Generic.List<ResEquipInforandom>();
        private global::ProtoBuf.IExtension extensionObject;

        public ResEquipRandomList(){}

        [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::zenrelin.ResEquipInforandom> list
        {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two-int key, level and quality, nested as the ID of each ResEquipInforandom. It does not
    /// override Equals or GetHashCode, so two instances holding the same values still count as
    /// different keys.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResEquipInfoID")]
    public class ResEquipInfoID : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public ResEquipInfoID(){}
        /// <summary>
        /// Initialised here so the level and quality accessors always have a wrapper to write into.
        /// </summary>
        private EvalueInit _level = new EvalueInit(0);
        private EvalueInit _quality = new EvalueInit(0);

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One row: a nested ResEquipInfoID key, then twelve ints in six Min/Max pairs (green, blue,
    /// purple, golden, red, number) and a weight, tagged 2 to 14.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResEquipInforandom")]
    public class ResEquipInforandom : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unlike the int fields it has no initialiser, so ID stays null until it is assigned or
        /// read from the wire.
        /// </summary>
        private ResEquipInfoID _ID;
        private global::ProtoBuf.IExtension extensionObject;

        public ResEquipInforandom(){}
        /// <summary>
        /// Each pair is stored independently; this class keeps no rule between a Min and its Max.
        /// </summary>
        private EvalueInit _greenMin = new EvalueInit(0);
        private EvalueInit _greenMax = new EvalueInit(0);
        private EvalueInit _blueMin = new EvalueInit(0);
        private EvalueInit _blueMax = new EvalueInit(0);
        private EvalueInit _purpleMin = new EvalueInit(0);
        private EvalueInit _purpleMax = new EvalueInit(0);
        private EvalueInit _goldenMin = new EvalueInit(0);
        private EvalueInit _goldenMax = new EvalueInit(0);
        private EvalueInit _redMin = new EvalueInit(0);
        private EvalueInit _redMax = new EvalueInit(0);
        private EvalueInit _numberMin = new EvalueInit(0);
        private EvalueInit _numberMax = new EvalueInit(0);
        private EvalueInit _weight = new EvalueInit(0);

        /// <summary>
        /// With DataFormat.Default, a message-typed member is written as a length-delimited nested
        /// ResEquipInfoID.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResEquipInfoID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="greenMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int greenMin
        {
            get { return _greenMin.m_value; }
            set { _greenMin.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="greenMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int greenMax
        {
            get { return _greenMax.m_value; }
            set { _greenMax.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="blueMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int blueMin
        {
            get { return _blueMin.m_value; }
            set { _blueMin.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="blueMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int blueMax
        {
            get { return _blueMax.m_value; }
            set { _blueMax.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="purpleMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int purpleMin
        {
            get { return _purpleMin.m_value; }
            set { _purpleMin.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="purpleMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int purpleMax
        {
            get { return _purpleMax.m_value; }
            set { _purpleMax.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="goldenMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldenMin
        {
            get { return _goldenMin.m_value; }
            set { _goldenMin.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="goldenMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldenMax
        {
            get { return _goldenMax.m_value; }
            set { _goldenMax.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="redMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int redMin
        {
            get { return _redMin.m_value; }
            set { _redMin.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="redMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int redMax
        {
            get { return _redMax.m_value; }
            set { _redMax.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="numberMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int numberMin
        {
            get { return _numberMin.m_value; }
            set { _numberMin.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="numberMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int numberMax
        {
            get { return _numberMax.m_value; }
            set { _numberMax.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name="weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weight
        {
            get { return _weight.m_value; }
            set { _weight.m_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds the ResLevelContribution rows in one repeated field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResLevelContributionList")]
    public class ResLevelContributionList : global::ProtoBuf.IExtensible
    {
        private readonly System.Collections.Generic.List<ResLevelContribution> _list = new System.Collections.Generic.List<ResLevelContribution>();
        private global::ProtoBuf.IExtension extensionObject;

        public ResLevelContributionList(){}

        /// <summary>
        /// Get-only repeated member: protobuf-net appends each decoded row to _list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::zenrelin.ResLevelContribution> list
        {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Key of a ResLevelContribution row. It compares by value on type and level, so it can act as
    /// a hashed key.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResLevelContributionID")]
    public class ResLevelContributionID : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public ResLevelContributionID(){}
        /// <summary>
        /// These initialisers run before the two-argument constructor body, so its property sets
        /// land in wrappers that already exist.
        /// </summary>
        private EvalueInit _type = new EvalueInit(0);
        private EvalueInit _level = new EvalueInit(0);

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Assigns through the properties, so the values go into the _type and _level wrappers.
        /// protobuf-net builds instances through the parameterless constructor instead.
        /// </summary>
        public ResLevelContributionID(int type_, int level_)
        {
            type = type_;
            level = level_;
        }

        /// <summary>
        /// Combines the two ints as type*1000 + level: type 3 and level 25 give 3025. Distinct
        /// pairs can share a hash; (1, 1000) and (2, 0) both give 2000, and (0, 1000) and (1, 0)
        /// both give 1000. Hashed lookups still separate them because Equals compares both fields.
        /// </summary>
        public override int GetHashCode()
        {
            return type*1000 + level;
        }

        /// <summary>
        /// Compares both fields by value. It reads obj.type without a null check, so it expects a
        /// non-null argument; the object overload filters null before calling it.
        /// </summary>
        public bool Equals(ResLevelContributionID obj)
        {
            return (obj.type == type) && (obj.level == level);
        }

        /// <summary>
        /// Returns false for null and for any object that is not a ResLevelContributionID, since
        /// the as cast yields null there. Everything else goes to the typed overload, and a
        /// subclass instance also passes the cast.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (obj == null)
                return false;

            ResLevelContributionID p = obj as ResLevelContributionID;
            if (p == null)
                return false;

            return Equals(p);
        }
    }

    /// <summary>
    /// One row: a nested ResLevelContributionID key and a repeated list of int rewards.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResLevelContribution")]
    public class ResLevelContribution : global::ProtoBuf.IExtensible
    {
        private ResLevelContributionID _ID;
        /// <summary>
        /// The plain list protobuf-net fills while reading. The reward getter builds _rewardEvalue
        /// from it.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _reward = new System.Collections.Generic.List<int>();
        private global::ProtoBuf.IExtension extensionObject;

        public ResLevelContribution(){}

        /// <summary>
        /// Starts as an empty EvalueListInt. An empty m_value tells the reward getter to build a
        /// new wrapper from _reward.
        /// </summary>
        private EvalueListInt _rewardEvalue = new EvalueListInt();

        /// <summary>
        /// Since ResLevelContributionID compares by value, two rows with equal type and level have
        /// equal IDs.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResLevelContributionID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name="reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> reward
        {
            get
            {
                // While the backing list is empty, the getter hands out _reward itself, so Add
                // calls made during a read land in the backing list.
                if (_reward.Count == 0) return _reward;
                // The first read after _reward has items builds the wrapper from it. For example,
                // once a read fills _reward with two rewards, the next call creates _rewardEvalue
                // and later calls reuse it as long as its m_value is non-empty.
                if (_rewardEvalue.m_value.Count == 0)
                {
                    _rewardEvalue = new EvalueListInt(_reward);
                }
                // From here on, callers get the wrapper's list rather than _reward.
                return _rewardEvalue.m_value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds the ResProsperity rows in one repeated field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResProsperityList")]
    public class ResProsperityList : global::ProtoBuf.IExtensible
    {
          private readonly System.Collections.Generic.List<global::zenrelin.ResProsperity> _list = new System.Collections.Generic.List<global::zenrelin.ResProsperity>();
          private global::ProtoBuf.IExtension extensionObject;

          public ResProsperityList(){}

          [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public List<global::zenrelin.ResProsperity> list
          {
              get { return _list; }
          }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Row keyed by an int ID with seven repeated int lists. Each list getter follows the same
    /// pattern as ResLevelContribution.reward: it returns the plain list while that list is empty,
    /// then the EvalueListInt built from it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResProsperity")]
    public class ResProsperity : global::ProtoBuf.IExtensible
    {
        private readonly System.Collections.Generic.List<int> _task1_ = new System.Collections.Generic.List<int>();
        private readonly System.Collections.Generic.List<int> _task2_ = new System.Collections.Generic.List<int>();
        private readonly System.Collections.Generic.List<int> _task3_ = new System.Collections.Generic.List<int>();
        private readonly System.Collections.Generic.List<int> _task4_ = new System.Collections.Generic.List<int>();
        private readonly System.Collections.Generic.List<int> _task5_ = new System.Collections.Generic.List<int>();
        /// <summary>
        /// task15_ is tag 7 and task7_ is tag 8; the wire position follows the tag, not the number
        /// in the name.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _task15_ = new System.Collections.Generic.List<int>();
        private readonly System.Collections.Generic.List<int> _task7_ = new System.Collections.Generic.List<int>();
          private global::ProtoBuf.IExtension extensionObject;

          public ResProsperity(){}
        /// <summary>
        /// _ID and all seven Evalue wrappers are initialised here, so the getters never meet a null
        /// wrapper.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        private EvalueListInt _task1_Evalue = new EvalueListInt();
        private EvalueListInt _task2_Evalue = new EvalueListInt();
        private EvalueListInt _task3_Evalue = new EvalueListInt();
        private EvalueListInt _task4_Evalue = new EvalueListInt();
        private EvalueListInt _task5_Evalue = new EvalueListInt();
        private EvalueListInt _task15_Evalue = new EvalueListInt();
        private EvalueListInt _task7_Evalue = new EvalueListInt();
        
          [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
          [global::ProtoBuf.ProtoMember(2, Name="task1_", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public List<int> task1_
          {
              get
              {
                  // While empty, the getter returns the backing list so protobuf-net can fill it
                  // in place.
                  if (_task1_.Count == 0) return _task1_;
                  // The wrapper is built from the filled list once, and later reads return its
                  // m_value while that list stays non-empty.
                  if (_task1_Evalue.m_value.Count == 0)
                      _task1_Evalue = new EvalueListInt(_task1_);
                  return _task1_Evalue.m_value;
              }
          }
          [global::ProtoBuf.ProtoMember(3, Name="task2_", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public List<int> task2_
          {
              get
              {
                  if (_task2_.Count == 0) return _task2_;
                  if (_task2_Evalue.m_value.Count == 0)
                      _task2_Evalue = new EvalueListInt(_task2_);
                  return _task2_Evalue.m_value;
              }
          }
          [global::ProtoBuf.ProtoMember(4, Name="task3_", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public List<int> task3_
          {
              get
              {
                  if (_task3_.Count == 0) return _task3_;
                  if (_task3_Evalue.m_value.Count == 0)
                      _task3_Evalue = new EvalueListInt(_task3_);
                  return _task3_Evalue.m_value;
              }
          }
          [global::ProtoBuf.ProtoMember(5, Name="task4_", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public List<int> task4_
          {
              get
              {
                  if (_task4_.Count == 0) return _task4_;
                  if (_task4_Evalue.m_value.Count == 0)
                      _task4_Evalue = new EvalueListInt(_task4_);
                  return _task4_Evalue.m_value;
              }
          }
          [global::ProtoBuf.ProtoMember(6, Name="task5_", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public List<int> task5_
          {
              get
              {
                  if (_task5_.Count == 0) return _task5_;
                  if (_task5_Evalue.m_value.Count == 0)
                      _task5_Evalue = new EvalueListInt(_task5_);
                  return _task5_Evalue.m_value;
              }
          }
          [global::ProtoBuf.ProtoMember(7, Name="task15_", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public List<int> task15_
          {
              get
              {
                  // Same steps as the other task lists, applied to the tag 7 list.
                  if (_task15_.Count == 0) return _task15_;
                  if (_task15_Evalue.m_value.Count == 0)
                      _task15_Evalue = new EvalueListInt(_task15_);
                  return _task15_Evalue.m_value;
              }
          }
          [global::ProtoBuf.ProtoMember(8, Name="task7_", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public List<int> task7_
          {
              get
              {
                  if (_task7_.Count == 0) return _task7_;
                  if (_task7_Evalue.m_value.Count == 0)
                      _task7_Evalue = new EvalueListInt(_task7_);
                  return _task7_Evalue.m_value;
              }
          }

        /// <summary>
        /// Each ResProsperity row keeps its own store for unknown fields, created on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
