/*
 * Defines protobuf-net contracts for monster stat rows keyed by a three-part ID. ResMosterModelID
 * combines quality, level and mainlandDifficulty, with value equality and a hash that packs the
 * parts into decimal places. ResMonsterModel embeds that key as field 1, followed by required
 * integer stats. All integers sit in EvalueInit wrappers accessed through m_value, as in
 * ResMonster, except that maxHP here is a 32-bit int. Because the key overrides Equals and
 * GetHashCode, rows can be indexed in hash-based collections by level, quality and difficulty
 * together.
 */
using System;
using ProtoBuf;



namespace zenrelin
{
    /// <summary>
    /// The wire order is quality as field 1, level as field 2 and mainlandDifficulty as field 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMosterModelID")]
    public class ResMosterModelID : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net uses this parameterless constructor, so all three parts start at 0.
        /// </summary>
        public ResMosterModelID() { }
        private global::ProtoBuf.IExtension extensionObject;
        private EvalueInit _quality = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {

            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }
        private EvalueInit _level = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {

            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        private EvalueInit _mainlandDifficulty = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"mainlandDifficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mainlandDifficulty
        {

            get { return _mainlandDifficulty.m_value; }
            set { _mainlandDifficulty.m_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The arguments come in the order level, quality, difficulty, which differs from the tag
        /// order of quality, level, mainlandDifficulty. Callers must pass level first.
        /// </summary>
        public ResMosterModelID(int level_, int quality_, int diffcult_)
        {
            level = level_;
            quality = quality_;
            mainlandDifficulty = diffcult_;
        }

        /// <summary>
        /// Packs the parts into decimal places: level 12, quality 3 and difficulty 2 give 12 *
        /// 10000 + 3 * 100 + 2 = 120302. Equal keys always hash alike, because the hash uses only
        /// the three fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return level * 10000 + quality * 100 + mainlandDifficulty;
        }

        /// <summary>
        /// Compares all three parts. obj must be non-null, because it is dereferenced directly.
        /// </summary>
        public bool Equals(ResMosterModelID obj)
        {
            return obj.level == level && obj.quality == quality && obj.mainlandDifficulty == mainlandDifficulty;
        }

        /// <summary>
        /// Returns false for null or for an argument that is not a ResMosterModelID, and otherwise
        /// uses the typed comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            ResMosterModelID rMonsterID = obj as ResMosterModelID;
            if (rMonsterID == null)
            {
                return false;
            }
            return Equals(rMonsterID);
        }
    }

    /// <summary>
    /// Stat row: tag 4 is unused, so defense is field 5 after attack at field 3. Every member from
    /// tag 2 to 16 is a required integer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMonsterModel")]
	public class ResMonsterModel:global::ProtoBuf.IExtensible
	{
		public ResMonsterModel() {}

        /// <summary>
        /// Key message. It stays null until it is assigned or deserialized.
        /// </summary>
        private ResMosterModelID _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResMosterModelID ID
        {

            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// maxHP is 32-bit here, unlike ResMonster.maxHP, which is a long held in an EvalueLone.
        /// </summary>
        private EvalueInit _maxHP = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP
        {

            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }
        private EvalueInit _attack = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {

            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }
        private EvalueInit _defense = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense
        {

            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        private EvalueInit _magicDefense = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicDefense
        {

            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        private EvalueInit _hit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {

            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        private EvalueInit _dodge = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {

            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        private EvalueInit _crit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {

            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        private EvalueInit _attackSpeed = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"attackSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attackSpeed
        {

            get { return _attackSpeed.m_value; }
            set { _attackSpeed.m_value = value; }
        }
        private EvalueInit _moveSpeed = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moveSpeed
        {

            get { return _moveSpeed.m_value; }
            set { _moveSpeed.m_value = value; }
        }
        /// <summary>
        /// angerC, angerbegin and angertime are plain required ints like the stats; this class
        /// holds no logic that relates them.
        /// </summary>
        private EvalueInit _angerC = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"angerC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int angerC
        {

            get { return _angerC.m_value; }
            set { _angerC.m_value = value; }
        }

        private EvalueInit _PABodyValue = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"PABodyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PABodyValue
        {

            get { return _PABodyValue.m_value; }
            set { _PABodyValue.m_value = value; }
        }
        private EvalueInit _angerbegin = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"angerbegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int angerbegin
        {

            get { return _angerbegin.m_value; }
            set { _angerbegin.m_value = value; }
        }
        private EvalueInit _deadtime = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"deadtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int deadtime
        {

            get { return _deadtime.m_value; }
            set { _deadtime.m_value = value; }
        }
        private EvalueInit _angertime = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"angertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int angertime
        {

            get { return _angertime.m_value; }
            set { _angertime.m_value = value; }
        }

        /// <summary>
        /// Keeps fields not declared in this contract, so a read-then-write round trip does not
        /// drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
