/*
 * Defines the row type for a FuWen ShuXing table, keyed by an id and state pair, and the list that
 * carries the whole table through protobuf-net. FuWenShuXingID compares and hashes by value in the
 * same way as FuWenOpenID, so equal pairs read from different messages match. ResFuWenShuXing
 * embeds that key as a sub-message at tag 1. It adds a condition pair, whole-number stats, a
 * suitid, a fuwenstate, a quality, a repeated list of ItemNum entries and a gold amount. Numbers
 * live in EvalueInit holders and are reached through m_value.
 */
using System;
using System.Collections.Generic;

namespace zenrelin
{
    [global::ProtoBuf.ProtoContract(Name = @"FuWenShuXingID")]
    [System.Serializable]
    public class FuWenShuXingID : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unknown-field store, created only on request from protobuf-net.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// id is tag 1 inside the key sub-message. The outer row numbers its own tags from 1
		/// separately, so the two never clash.
		/// </summary>
		private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        private EvalueInit _state = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state.m_value; }
            set { _state.m_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Needed so that protobuf-net can construct the key before filling it.
        /// </summary>
        public FuWenShuXingID()
        {
        }

        /// <summary>
        /// The parameter _ID fills the lowercase id property of the key. It is not the outer row's
        /// ID.
        /// </summary>
        public FuWenShuXingID(int _ID, int _state)
        {
            this.id = _ID;
            this.state = _state;
        }

        /// <summary>
        /// For example, id 12 and state 2 give 12002. The pairs (0, 1000) and (1, 0) both give 1000
        /// and are told apart only by Equals. Equal pairs always produce equal hashes, which keeps
        /// hashed lookups consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return this.id * 1000 + this.state;
        }

        /// <summary>
        /// Compares id and state. obj is read without a check, so it must be non-null when called
        /// directly.
        /// </summary>
        public bool Equals(FuWenShuXingID obj)
        {
            return obj.id == this.id && obj.state == this.state;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any object that is not a FuWenShuXingID becomes null here and compares unequal.
            FuWenShuXingID objAsPart = obj as FuWenShuXingID;
            if (objAsPart == null)
            {
                return false;
            }
            else
            {
                return Equals(objAsPart);
            }
        }
    }
    [global::ProtoBuf.ProtoContract(Name = @"ResFuWenShuXing")]
    [System.Serializable]
    public class ResFuWenShuXing : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Starts null until it is set or read from tag 1.
        /// </summary>
        private FuWenShuXingID _ID = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FuWenShuXingID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// conditiontype and conditionvalue travel as two separate ints. This class neither ties
        /// them together nor checks them.
        /// </summary>
        private EvalueInit _conditiontype = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"conditiontype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int conditiontype
        {
            get { return _conditiontype.m_value; }
            set { _conditiontype.m_value = value; }
        }

        private EvalueInit _conditionvalue = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"conditionvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int conditionvalue
        {
            get { return _conditionvalue.m_value; }
            set { _conditionvalue.m_value = value; }
        }

        /// <summary>
        /// The stats from maxHP to score are plain ints, so a negative value takes ten bytes as a
        /// varint.
        /// </summary>
        private EvalueInit _maxHP = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }

        private EvalueInit _attack = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }

        private EvalueInit _defense = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }

        private EvalueInit _magicDefense = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }

        private EvalueInit _crit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }

        private EvalueInit _hit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }

        private EvalueInit _dodge = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }

        private EvalueInit _score = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }

        /// <summary>
        /// suitid is a plain int, and this class does not check it against any other table.
        /// </summary>
        private EvalueInit _suitid = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"suitid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int suitid
        {
            get { return _suitid.m_value; }
            set { _suitid.m_value = value; }
        }

        /// <summary>
        /// fuwenstate is a member separate from the state inside ID. Setting one does not change
        /// the other.
        /// </summary>
        private EvalueInit _fuwenstate = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"fuwenstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fuwenstate
        {
            get { return _fuwenstate.m_value; }
            set { _fuwenstate.m_value = value; }
        }

        private EvalueInit _quality = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }

        /// <summary>
        /// cost is repeated and has no IsRequired. protobuf-net appends ItemNum entries to this
        /// readonly list, so reading into an existing row adds to it rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemNum> _cost = new global::System.Collections.Generic.List<ItemNum>();
        [global::ProtoBuf.ProtoMember(15, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemNum> cost
        {
            get { return _cost; }
        }

        /// <summary>
        /// gold uses tag 16, the highest here. A new member needs tag 17 or above.
        /// </summary>
        private EvalueInit _gold = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
            get { return _gold.m_value; }
            set { _gold.m_value = value; }
        }
        /// <summary>
        /// Passes the store by reference for lazy creation.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ResFuWenShuXingList")]
    [System.Serializable]
    public class ResFuWenShuXingList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The whole table is appended here on read, and the list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResFuWenShuXing> _list = new global::System.Collections.Generic.List<ResFuWenShuXing>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResFuWenShuXing> list
        {
            get { return _list; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
