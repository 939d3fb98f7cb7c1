/*
 * Describes one FuWen buff row for protobuf-net: an ID, two text fields, a block of whole-number
 * stats, a condition, an fxName and a number. Numeric values live in EvalueInit holders and are
 * reached through m_value. The three strings are plain fields. Unlike ResFuWenLevel, the stats
 * here are ints sent as varints rather than fixed-size floats. IExtensible keeps any tags this
 * contract does not know, so a round trip does not drop them.
 */
using System;

namespace zenrelin
{
    [global::ProtoBuf.ProtoContract(Name = @"ResFuWenNumBuff")]
    [System.Serializable]
    public class ResFuWenNumBuff : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unknown-field store, created only when protobuf-net requests it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        /// <summary>
        /// Strings have no holder and start null until they are set or read.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _describe;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string describe
        {
            get { return _describe; }
            set { _describe = value; }
        }

        /// <summary>
        /// maxHP through score share the names of ResFuWenLevel's stats, but here they are ints
        /// encoded with TwosComplement. A negative value costs ten bytes on the wire, and a
        /// fractional value cannot be held.
        /// </summary>
        private EvalueInit _maxHP = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }

        private EvalueInit _attack = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }

        private EvalueInit _defense = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }

        private EvalueInit _magicDefense = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }

        private EvalueInit _crit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }

        private EvalueInit _hit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }

        private EvalueInit _dodge = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }

        private EvalueInit _score = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }

        /// <summary>
        /// condition is kept as a bare int. Nothing in this class checks its range or its meaning.
        /// </summary>
        private EvalueInit _condition = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int condition
        {
            get { return _condition.m_value; }
            set { _condition.m_value = value; }
        }

        /// <summary>
        /// fxName is a string at tag 13, placed between two int members, so tag order does not
        /// follow member type.
        /// </summary>
        private string _fxName;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"fxName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fxName
        {
            get { return _fxName; }
            set { _fxName = value; }
        }

        /// <summary>
        /// number holds tag 14, the highest used here. A new member needs tag 15 or above.
        /// </summary>
        private EvalueInit _number = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int number
        {
            get { return _number.m_value; }
            set { _number.m_value = value; }
        }
        /// <summary>
        /// Hands the store to the shared helper by reference so that it can be created lazily.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
