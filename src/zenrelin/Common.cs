/*
 * Declares protobuf-net message classes for game resource tables (peerages, level functions, item
 * use, tasks, technologies, scene collections and monsters), each read or written through
 * ProtoBuf's attribute-driven serializer. Table rows are grouped in list wrappers whose single
 * get-only List is filled by the serializer adding items to it. Most scalar values are not kept in
 * plain fields but in EvalueInit or EvalueFloat objects, and every property reads and writes their
 * m_value. ResUseItemID, TaskItemID and ResRTMonsterID override Equals and GetHashCode so that
 * instances with equal field values compare as the same key. Every class implements IExtensible so
 * that fields not declared here are kept in an extension object.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;


namespace zenrelin
{
#region common
    /// <summary>
    /// Wraps a repeated field 1 of ResCountryDonate messages; the list wrappers further down follow
    /// the same pattern.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResCountryDonateList")]
    public class ResCountryDonateList : ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and exposed without a setter, so protobuf-net deserializes by
        /// adding entries through the getter; a new instance always starts with an empty, non-null
        /// list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResCountryDonate> _list = new global::System.Collections.Generic.List<ResCountryDonate>();
        [ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResCountryDonate> list
        {
            get
            {
                return _list;
            }
        }

        /// <summary>
        /// Holds fields read from the wire that match no ProtoMember here, so that they can be
        /// written out again on reserialization; it stays null until protobuf-net asks for it with
        /// createIfMissing true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible implementation; Extensible.GetExtensionObject creates the store
        /// into the ref field on demand, or returns the current (possibly null) value when
        /// createIfMissing is false.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One peerage row, with numeric stats, a display string and a salary list of Item entries.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResPeerage")]
    public class ResPeerage : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Reference fields such as this string start as null and stay so until a setter or the
        /// deserializer assigns them.
        /// </summary>
        private string _peerage;
        private readonly global::System.Collections.Generic.List<Item> _salary = new global::System.Collections.Generic.List<Item>();
        /// <summary>
        /// Each numeric value lives in its own EvalueInit created with 0, so a fresh row reads 0
        /// from every int property without a null check.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        private EvalueInit _feats = new EvalueInit(0);
        private EvalueInit _maxHP = new EvalueInit(0);
        private EvalueInit _attack = new EvalueInit(0);
        private EvalueInit _crit = new EvalueInit(0);
        private EvalueInit _titleId = new EvalueInit(0);
        private EvalueInit _salaryCost = new EvalueInit(0);
        private EvalueInit _score = new EvalueInit(0);

        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it holds the default 0;
        /// TwosComplement encodes the int as an ordinary varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"peerage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string peerage
        {
            get { return _peerage; }
            set { _peerage = value; }
        }

        /// <summary>
        /// Not marked required, so an empty salary list puts nothing on the wire for field 3.
        /// </summary>
        [ProtoMember(3, Name = @"salary", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> salary
        {
            get { return _salary; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"feats", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int feats
        {
            get { return _feats.m_value; }
            set { _feats.m_value = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }

        [ProtoMember(7, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }

        [ProtoMember(8, IsRequired = true, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int titleId
        {
            get { return _titleId.m_value; }
            set { _titleId.m_value = value; }
        }

        [ProtoMember(9, IsRequired = true, Name = @"salaryCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int salaryCost
        {
            get { return _salaryCost.m_value; }
            set { _salaryCost.m_value = value; }
        }

        [ProtoMember(10, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }

        /// <summary>
        /// Per-instance store for unknown fields, as in the list wrapper above.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Same on-demand extension lookup as every class in this namespace.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Holds every ResPeerage row under repeated field 1.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResPeerageList")]
    public class ResPeerageList : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Get-only and readonly, so the deserializer appends rows to this list rather than
        /// replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResPeerage> _list = new global::System.Collections.Generic.List<ResPeerage>();
        [ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResPeerage> list
        {
            get
            {
                return _list;
            }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One row of level-based settings; the wire identity of each value is its ProtoMember number,
    /// not its position among the properties.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResLevelFunctionItem")]
    public class ResLevelFunctionItem : ProtoBuf.IExtensible
    {       
        /// <summary>
        /// All int values sit in EvalueInit wrappers starting at 0, read and written through
        /// m_value.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        private EvalueInit _moneytreeparam = new EvalueInit(0);
        private EvalueInit _peachexp = new EvalueInit(0);
        private EvalueInit _powerexp = new EvalueInit(0);
        private readonly global::System.Collections.Generic.List<Item> _weak_country_rewards = new global::System.Collections.Generic.List<Item>();
        private EvalueInit _monster_exp_ratio = new EvalueInit(0);
        private EvalueInit _daily_exp_limit = new EvalueInit(0);

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"moneytreeparam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moneytreeparam
        {
            get { return _moneytreeparam.m_value; }
            set { _moneytreeparam.m_value = value; }
        }

        /// <summary>
        /// Field numbers jump from 2 to 7; numbers 3 to 6 are not declared in this class, so data
        /// carrying them ends up in the extension object.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"peachexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int peachexp
        {
            get { return _peachexp.m_value; }
            set { _peachexp.m_value = value; }
        }

        [ProtoMember(8, IsRequired = true, Name = @"powerexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int powerexp
        {
            get { return _powerexp.m_value; }
            set { _powerexp.m_value = value; }
        }

        /// <summary>
        /// Optional repeated field 9; an empty list is omitted when serializing.
        /// </summary>
        [ProtoMember(9, Name = @"weak_country_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> weak_country_rewards
        {
            get { return _weak_country_rewards; }
        }

        [ProtoMember(10, IsRequired = true, Name = @"monster_exp_ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monster_exp_ratio
        {
            get { return _monster_exp_ratio.m_value; }
            set { _monster_exp_ratio.m_value = value; }
        }

        [ProtoMember(11, IsRequired = true, Name = @"daily_exp_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int daily_exp_limit
        {
            get { return _daily_exp_limit.m_value; }
            set { _daily_exp_limit.m_value = value; }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds the level-function rows under repeated field 1.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResLevelFunction")]
    public class ResLevelFunction : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Filled by protobuf-net through the getter; callers add or clear entries but cannot swap
        /// the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResLevelFunctionItem> _list = new global::System.Collections.Generic.List<ResLevelFunctionItem>();
        [ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResLevelFunctionItem> list
        {
            get
            {
                return _list;
            }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Composite key made of type and times, used as the ID of a ResUseItemItem; equality and
    /// hashing are value-based on both fields.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResUseItemID")]
    public class ResUseItemID : ProtoBuf.IExtensible
    {
        private EvalueInit _type = new EvalueInit(0);
        private EvalueInit _times = new EvalueInit(0);

        /// <summary>
        /// Declaring the two-argument constructor removes the compiler-supplied default one, so
        /// this empty constructor keeps a parameterless way to create instances, which protobuf-net
        /// uses when deserializing by default.
        /// </summary>
        public ResUseItemID()
        {
        }

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times.m_value; }
            set { _times.m_value = value; }
        }

        /// <summary>
        /// Unknown-field store for this key message.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Assigns through the properties, so the values land in the EvalueInit wrappers rather
        /// than in plain fields.
        /// </summary>
        public ResUseItemID(int type_, int times_)
        {
            type = type_;
            times = times_;
        }

        /// <summary>
        /// Combines both fields as type * 1000 + times, e.g. type 3 and times 5 give 3005; equal
        /// pairs always hash equally, while different pairs may share a hash, such as (1, 1000) and
        /// (2, 0) both giving 2000, which Equals then tells apart. Changing type or times while an
        /// instance is a key in a hashed collection changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            return type * 1000 + times;
        }

        /// <summary>
        /// Typed comparison of both fields; obj must not be null, since it is dereferenced
        /// directly, and the object overload below filters null before calling it.
        /// </summary>
        public bool Equals(ResUseItemID obj)
        {
            return ((obj.type == type) && (obj.times == times));
        }
        /// <summary>
        /// Returns false for null or for objects that are not a ResUseItemID, and otherwise defers
        /// to the typed overload.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (null == obj)
            {
                return false;
            }
            // The as cast yields null for any other type, which the next check turns into false
            // instead of an exception.
            ResUseItemID obj_item = obj as ResUseItemID;
            if (null == obj_item)
            {
                return false;
            }
            return Equals(obj_item);
        }
    }

    /// <summary>
    /// One item-use row: a composite ResUseItemID key and the list of Item entries it consumes.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResUseItemItem")]
    public class ResUseItemItem : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null; field 1 is marked required, so a row should have its ID assigned before it
        /// is serialized.
        /// </summary>
        private ResUseItemID _ID;
        private readonly global::System.Collections.Generic.List<Item> _use = new global::System.Collections.Generic.List<Item>();

        /// <summary>
        /// DataFormat.Default on a class-typed member makes protobuf-net write the ResUseItemID as
        /// a nested, length-prefixed message.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResUseItemID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Optional repeated field 2, filled through the getter during deserialization.
        /// </summary>
        [ProtoMember(2, Name = @"use", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> use
        {
            get { return _use; }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds the item-use rows under repeated field 1.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResUseItem")]
    public class ResUseItem : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly backing list for the rows, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResUseItemItem> _list = new global::System.Collections.Generic.List<ResUseItemItem>();
        [ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResUseItemItem> list
        {
            get
            {
                return _list;
            }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Composite key of type and quality, used as the ID of a ResTaskItem.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "TaskItemID")]
    public class TaskItemID : ProtoBuf.IExtensible
    {
        private EvalueInit _type = new EvalueInit(0);
        private EvalueInit _quality = new EvalueInit(0);

        /// <summary>
        /// Parameterless constructor kept alongside the two-argument one, so protobuf-net can
        /// create instances while deserializing.
        /// </summary>
        public TaskItemID()
        {
        }

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }

        /// <summary>
        /// Unknown-field store for this key message.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Assigns through the properties, storing both values in their EvalueInit wrappers.
        /// </summary>
        public TaskItemID(int _type, int _quality)
        {
            type = _type;
            quality = _quality;
        }

        /// <summary>
        /// Hashes as type * 1000 + quality, e.g. type 4 and quality 2 give 4002; Equals on both
        /// fields resolves pairs that share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return type * 1000 + quality;
        }
        /// <summary>
        /// Compares type and quality; obj must be non-null here because it is dereferenced without
        /// a check.
        /// </summary>
        public bool Equals(TaskItemID obj)
        {
            return ((obj.type == type) && (obj.quality == quality));
        }
        /// <summary>
        /// Rejects null and non-TaskItemID objects before comparing field values.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (null == obj)
            {
                return false;
            }
            // The as cast returns null for other types rather than throwing.
            TaskItemID obj_item = obj as TaskItemID;
            if (null == obj_item)
            {
                return false;
            }
            return Equals(obj_item);
        }
    }

    /// <summary>
    /// One task row: a TaskItemID key, display strings, integer settings and a list of float
    /// rewards.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResTaskItem")]
    public class ResTaskItem : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null until assigned; serialized as a nested TaskItemID message under field 1.
        /// </summary>
        private TaskItemID _ID;
        private string _icon;
        /// <summary>
        /// Raw reward list that protobuf-net fills; the reward getter hands this list out only
        /// while it is empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<float> _reward = new global::System.Collections.Generic.List<float>();
        private EvalueInit _rate = new EvalueInit(0);
        /// <summary>
        /// Starts empty; after _reward has data, the first read of reward builds a replacement from
        /// _reward and later reads return its m_value.
        /// </summary>
        private EvalueListFloat _rewardEvalue = new EvalueListFloat();
        private string _name;
        private string _collectStr;
        private EvalueInit _guarantee = new EvalueInit(0);
        private EvalueInit _rewardBase = new EvalueInit(0);
        private EvalueInit _treasury = new EvalueInit(0);

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TaskItemID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rate
        {
            get { return _rate.m_value; }
            set { _rate.m_value = value; }
        }

        /// <summary>
        /// Repeated float field 4 written with FixedSize, i.e. 32-bit fixed-width values, without
        /// IsRequired, so an empty list is omitted.
        /// </summary>
        [ProtoMember(4, Name = @"reward", DataFormat=DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<float> reward
        {
            // Returns one of two lists depending on state, so code holding an earlier result may
            // be looking at a different list than a later call returns.
            get 
            { 
                // While no rewards are loaded the backing list itself is returned, which is the
                // list protobuf-net adds deserialized values to.
                if(_reward.Count == 0)
                    return _reward;
                
                // Built only while the wrapper's list is empty, so for example a _reward of {1.5,
                // 2} produces the wrapper on the first read and later reads reuse it rather than
                // rebuilding.
                if(_rewardEvalue.m_value.Count == 0)
                    _rewardEvalue = new EvalueListFloat(_reward);

                // From here on callers get the wrapper's list, not _reward, so changes made
                // through this result do not touch _reward.
                return _rewardEvalue.m_value; 
            }
        }

        [ProtoMember(5, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"collectStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string collectStr
        {
            get { return _collectStr; }
            set { _collectStr = value; }
        }

        /// <summary>
        /// Required int fields such as this one are always written, even when 0.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"guarantee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guarantee
        {
            get { return _guarantee.m_value; }
            set { _guarantee.m_value = value; }
        }

        [ProtoMember(8, IsRequired = true, Name = @"rewardBase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardBase
        {
            get { return _rewardBase.m_value; }
            set { _rewardBase.m_value = value; }
        }

        [ProtoMember(9, IsRequired = true, Name = @"treasury", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int treasury
        {
            get { return _treasury.m_value; }
            set { _treasury.m_value = value; }
        }

        /// <summary>
        /// Unknown-field store for this row.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Holds the ResTaskItem rows under repeated field 1.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResTaskItemsList")]
    public class ResTaskItemsList : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Appended to by the deserializer through the getter; never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResTaskItem> _list = new global::System.Collections.Generic.List<ResTaskItem>();
        [ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResTaskItem> list
        {
            get
            {
                return _list;
            }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Key pairing a technology type with a level; it overrides neither Equals nor GetHashCode, so
    /// two instances with the same values are distinct keys in a hashed collection.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "TechnologyID")]
    public class TechnologyID : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both values are EvalueInit wrappers starting at 0 and reached through m_value.
        /// </summary>
        private EvalueInit _type = new EvalueInit(0);
        private EvalueInit _level = new EvalueInit(0);

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }

        /// <summary>
        /// Unknown-field store for this key message.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// One technology row: its TechnologyID key, two integer values and a single Item cost.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResTechnology")]
    public class ResTechnology : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Reference members _ID and _cost stay null until assigned, though both are marked
        /// required on the wire.
        /// </summary>
        private TechnologyID _ID;
        private EvalueInit _TechValue = new EvalueInit(0);
        private Item _cost;
        private EvalueInit _PowerValue = new EvalueInit(0);

        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TechnologyID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"TechValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TechValue
        {
            get { return _TechValue.m_value; }
            set { _TechValue.m_value = value; }
        }

        /// <summary>
        /// Written as a nested Item message under field 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Item cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"PowerValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PowerValue
        {
            get { return _PowerValue.m_value; }
            set { _PowerValue.m_value = value; }
        }

        /// <summary>
        /// Unknown-field store for this row.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds the ResTechnology rows under repeated field 1.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResTechnologyList")]
    public class ResTechnologyList : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly backing list filled through the getter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResTechnology> _list = new global::System.Collections.Generic.List<ResTechnology>();
        [ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResTechnology> list
        {
            get
            {
                return _list;
            }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }    

    /// <summary>
    /// One collectable scene-object row; fields are declared in a different order from their
    /// ProtoMember numbers, and only the numbers decide the wire layout.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResSceneCollection")]
    public class ResSceneCollection : ProtoBuf.IExtensible
    {
        private string _name;       
        private string _taskID;       
        private string _text;        
        private string _model;
        private EvalueInit _ID = new EvalueInit(0);
        private EvalueInit _scenetype = new EvalueInit(0);
        private EvalueInit _clickState = new EvalueInit(0);
        private EvalueInit _actType = new EvalueInit(0);
        private EvalueInit _time = new EvalueInit(0);
        /// <summary>
        /// Float values use EvalueFloat wrappers created with 0, read and written through m_value
        /// like the int wrappers.
        /// </summary>
        private EvalueFloat _scale = new EvalueFloat(0);
        private readonly global::System.Collections.Generic.List<ResVector3> _bornPos = new global::System.Collections.Generic.List<ResVector3>();
        private EvalueInit _collType = new EvalueInit(0);
        private EvalueFloat _effectYPos = new EvalueFloat(0);
        private EvalueFloat _effectTime = new EvalueFloat(0);
        private EvalueFloat _disappearTime = new EvalueFloat(0);
        private EvalueInit _unlimitCollect = new EvalueInit(0);
        private string _effectname;
        private string _effectname1;

        /// <summary>
        /// Field 1 is the row's integer ID, always written because it is required.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"scenetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scenetype
        {
            get { return _scenetype.m_value; }
            set { _scenetype.m_value = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"clickState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int clickState
        {
            get { return _clickState.m_value; }
            set { _clickState.m_value = value; }
        }

        /// <summary>
        /// Despite the int-like name, taskID is declared as a string and is serialized as one.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"taskID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string taskID
        {
            get { return _taskID; }
            set { _taskID = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"actType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int actType
        {
            get { return _actType.m_value; }
            set { _actType.m_value = value; }
        }

        [ProtoMember(7, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time.m_value; }
            set { _time.m_value = value; }
        }

        [ProtoMember(8, IsRequired = true, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        [ProtoMember(9, IsRequired = true, Name = @"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// Float members use FixedSize, so each is written as a 32-bit fixed-width value; being
        /// required, a 0 is written too.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = @"scale", DataFormat = DataFormat.FixedSize)]
        public float scale
        {
            get { return _scale.m_value; }
            set { _scale.m_value = value; }
        }

        [ProtoMember(11, IsRequired = true, Name = @"effectTime", DataFormat = DataFormat.FixedSize)]
        public float effectTime
        {
            get { return _effectTime.m_value; }
            set { _effectTime.m_value = value; }
        }

        [ProtoMember(12, IsRequired = true, Name = @"effectname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string effectname
        {
            get { return _effectname; }
            set { _effectname = value; }
        }

        /// <summary>
        /// Optional repeated field 13 of ResVector3 messages, filled through the getter; an empty
        /// list writes nothing.
        /// </summary>
        [ProtoMember(13, Name = @"bornPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResVector3> bornPos
        {
            get { return _bornPos; }
        }

        [ProtoMember(14, IsRequired = true, Name = @"collType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int collType
        {
            get { return _collType.m_value; }
            set { _collType.m_value = value; }
        }

        [ProtoMember(15, IsRequired = true, Name = @"effectYPos", DataFormat = DataFormat.FixedSize)]
        public float effectYPos
        {
            get { return _effectYPos.m_value; }
            set { _effectYPos.m_value = value; }
        }

        [ProtoMember(16, IsRequired = true, Name = @"disappearTime", DataFormat = DataFormat.FixedSize)]
        public float disappearTime
        {
            get { return _disappearTime.m_value; }
            set { _disappearTime.m_value = value; }
        }

        [ProtoMember(17, IsRequired = true, Name = @"unlimitCollect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unlimitCollect
        {
            get { return _unlimitCollect.m_value; }
            set { _unlimitCollect.m_value = value; }
        }

        /// <summary>
        /// Field 18 is a second effect name string, null until assigned.
        /// </summary>
        [ProtoMember(18, IsRequired = true, Name = @"effectname1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string effectname1
        {
            get { return _effectname1; }
            set { _effectname1 = value; }
        }

        /// <summary>
        /// Unknown-field store for this row.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds the ResSceneCollection rows under repeated field 1.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResSceneCollectionList")]
    public class ResSceneCollectionList : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly backing list, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResSceneCollection> _list = new global::System.Collections.Generic.List<ResSceneCollection>();
        [ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSceneCollection> list
        {
            get
            {
                return _list;
            }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds ResRTMonster rows under repeated field 1.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResRTMonsterList")]
    public class ResRTMonsterList : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Filled by the deserializer through the getter; callers cannot replace it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResRTMonster> _list = new global::System.Collections.Generic.List<ResRTMonster>();
        [ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResRTMonster> list
        {
            get
            {
                return _list;
            }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Composite key of id and type with value-based equality and hashing on both fields.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "ResRTMonsterID")]
    public class ResRTMonsterID : ProtoBuf.IExtensible
    {
        private EvalueInit _id = new EvalueInit(0);
        private EvalueInit _type = new EvalueInit(0);

        /// <summary>
        /// Kept so a parameterless constructor exists next to the two-argument one, for
        /// protobuf-net to create instances with.
        /// </summary>
        public ResRTMonsterID()
        {
        }

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }

        /// <summary>
        /// Unknown-field store for this key message.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Arguments come as (type, id), the reverse of the wire order where id is field 1 and type
        /// is field 2, so callers must pass type first.
        /// </summary>
        public ResRTMonsterID(int _type, int _id)
        {
            type = _type;
            id = _id;
        }

        /// <summary>
        /// Hashes as type * 100000 + id, e.g. type 2 and id 15 give 200015; pairs with id of 100000
        /// or more can share a hash with another type, and Equals then separates them.
        /// </summary>
        public override int GetHashCode()
        {
            return type * 100000 + id;
        }
        /// <summary>
        /// Compares type and id; obj must be non-null since it is dereferenced directly.
        /// </summary>
        public bool Equals(ResRTMonsterID obj)
        {
            return ((obj.type == type) && (obj.id == id));
        }
        /// <summary>
        /// Returns false for null and for objects that are not ResRTMonsterID, then compares field
        /// values.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (null == obj)
            {
                return false;
            }
            ResRTMonsterID obj_item = obj as ResRTMonsterID;
            if (null == obj_item)
            {
                return false;
            }
            // Reached only with a non-null ResRTMonsterID, so the typed overload's dereference
            // cannot fail here.
            return Equals(obj_item);
        }
    }
#endregion common
}
