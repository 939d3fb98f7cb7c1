/*
 * Describes one tower entry as protobuf fields 1 to 14. It covers identity and name, map, combat
 * figures, boss and trap settings, a float monster factor, and lists of monsters and rewards.
 * Integers are held in EvalueInit wrappers and monsterFactor in an EvalueFloat wrapper, all built
 * with zero and accessed through m_value. Strings stay null until set. Properties are declared in
 * a different order from their tags, and protobuf-net writes fields by tag, so the tag numbers are
 * what keep stored data readable.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResTower")]
	public class ResTower : ProtoBuf.IExtensible {
		private string _name;
		private string _mapName;
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit(0);
		private EvalueInit _timeLimit = new EvalueInit(0);
		private EvalueInit _monsterLevel = new EvalueInit(0);
		private EvalueInit _levelDifficulty = new EvalueInit(0);
		private EvalueInit _CP = new EvalueInit(0);
		private EvalueInit _bossLayer = new EvalueInit(0);
		private EvalueInit _bossId = new EvalueInit(0);
		private readonly System.Collections.Generic.List<ResTowerMonster> _monster = new System.Collections.Generic.List<ResTowerMonster>();
		private readonly System.Collections.Generic.List<ResTowerReward> _reward = new System.Collections.Generic.List<ResTowerReward>();
		private EvalueInit _trapId = new EvalueInit(0);
		private EvalueInit _trapNumber = new EvalueInit(0);
		/// <summary>
		/// This is the only float member, so its wrapper is an EvalueFloat started at 0f rather
		/// than an EvalueInit.
		/// </summary>
		private EvalueFloat _monsterFactor = new EvalueFloat(0f);

		public ResTower()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Uses tag 10 although it is declared second among the ints. Renumbering it would make
		/// existing data decode into a different member.
		/// </summary>
		[ProtoBuf.ProtoMember(10, IsRequired = true, Name = "timeLimit", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int timeLimit
		{
			get { return _timeLimit.m_value; }
			set { _timeLimit.m_value = value; }
		}

		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "monsterLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int monsterLevel
		{
			get { return _monsterLevel.m_value; }
			set { _monsterLevel.m_value = value; }
		}

		/// <summary>
		/// Uses tag 11 although it is declared between the members tagged 3 and 4.
		/// </summary>
		[ProtoBuf.ProtoMember(11, IsRequired = true, Name = "levelDifficulty", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int levelDifficulty
		{
			get { return _levelDifficulty.m_value; }
			set { _levelDifficulty.m_value = value; }
		}

		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = "CP", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int CP
		{
			get { return _CP.m_value; }
			set { _CP.m_value = value; }
		}

		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = "mapName", DataFormat = ProtoBuf.DataFormat.Default)]
		public string mapName
		{
			get { return _mapName; }
			set { _mapName = value; }
		}

		[ProtoBuf.ProtoMember(6, IsRequired = true, Name = "bossLayer", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int bossLayer
		{
			get { return _bossLayer.m_value; }
			set { _bossLayer.m_value = value; }
		}

		[ProtoBuf.ProtoMember(7, IsRequired = true, Name = "bossId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int bossId
		{
			get { return _bossId.m_value; }
			set { _bossId.m_value = value; }
		}

		/// <summary>
		/// Repeated field 8 of ResTowerMonster id and number pairs. It has a getter only, so
		/// entries are added to the existing list.
		/// </summary>
		[ProtoBuf.ProtoMember(8, Name = "monster", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<ResTowerMonster> monster
		{
			get { return _monster; }
		}

		/// <summary>
		/// Repeated field 9 of ResTowerReward id and number pairs, filled the same way as monster.
		/// </summary>
		[ProtoBuf.ProtoMember(9, Name = "reward", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<ResTowerReward> reward
		{
			get { return _reward; }
		}

		[ProtoBuf.ProtoMember(12, IsRequired = true, Name = "trapId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int trapId
		{
			get { return _trapId.m_value; }
			set { _trapId.m_value = value; }
		}

		[ProtoBuf.ProtoMember(13, IsRequired = true, Name = "trapNumber", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int trapNumber
		{
			get { return _trapNumber.m_value; }
			set { _trapNumber.m_value = value; }
		}

		/// <summary>
		/// FixedSize writes the float as four raw bytes with the 32-bit wire type instead of a
		/// varint, which is the usual protobuf encoding for a float.
		/// </summary>
		[ProtoBuf.ProtoMember(14, IsRequired = true, Name = "monsterFactor", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float monsterFactor
		{
			get { return _monsterFactor.m_value; }
			set { _monsterFactor.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Tags not declared on this class are kept in extensionObject, which is created on
			// demand, so they are written back out unchanged.
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
