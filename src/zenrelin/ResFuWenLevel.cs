/*
 * Holds one row of per-level FuWen figures and a list type that carries a whole table of rows
 * through protobuf-net. Each value in ResFuWenLevel sits in an EvalueInit or EvalueFloat holder,
 * and the property reads and writes that holder's m_value. protobuf-net goes through these
 * properties and matches wire tags to members. ResFuWenLevelList carries the rows under tag 1.
 * Both types implement IExtensible, so tags that this contract does not list are kept across a
 * read and a rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [global::ProtoBuf.ProtoContract(Name = @"ResFuWenLevel")]
    [System.Serializable]
    public class ResFuWenLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Store for fields the contract does not list. It stays null until protobuf-net asks for
        /// it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// On the wire a value is known by its tag number, not its property name. Renaming ID is
        /// harmless, but changing tag 1 stops data already written from being read into this
        /// member. Each holder starts at 0, so a newly built row reads 0 until it is set.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _cost = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost
        {
            get { return _cost.m_value; }
            set { _cost.m_value = value; }
        }

        private EvalueInit _exp = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp.m_value; }
            set { _exp.m_value = value; }
        }

        /// <summary>
        /// Float members use FixedSize, so each one is sent as a 4-byte fixed32 value. The int
        /// members use TwosComplement, a varint in which any negative number takes ten bytes.
        /// </summary>
        private EvalueFloat _maxHP = new EvalueFloat(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float maxHP
        {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }

        private EvalueFloat _attack = new EvalueFloat(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }

        private EvalueFloat _defense = new EvalueFloat(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }

        private EvalueFloat _magicDefense = new EvalueFloat(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }

        private EvalueFloat _crit = new EvalueFloat(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }

        private EvalueFloat _hit = new EvalueFloat(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }

        private EvalueFloat _dodge = new EvalueFloat(0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }

        private EvalueFloat _score = new EvalueFloat(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }

        /// <summary>
        /// level takes tag 12, the highest in this record, and tags 1 to 12 are all in use. A new
        /// member needs tag 13 or higher and must not reuse an existing number.
        /// </summary>
        private EvalueInit _level = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        /// <summary>
        /// Passes the unknown-field store by reference, so the shared helper can create it on first
        /// need and keep it in extensionObject.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::ProtoBuf.ProtoContract(Name = @"ResFuWenLevelList")]
    [System.Serializable]
    public class ResFuWenLevelList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The list is readonly and has no setter. protobuf-net fills it by adding to this existing
        /// instance, so it is never null, and an empty table writes nothing for tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResFuWenLevel> _list = new global::System.Collections.Generic.List<ResFuWenLevel>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResFuWenLevel> list
        {
            get { return _list; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
