/*
 * One row of suit-buff data keyed by a ResEquipSuitBuffID of quality, star and equiplevel. It
 * carries five integers and three strings, mapped to protobuf tags 1 to 9. The integers are held
 * in EvalueInit wrappers started at 0 and reached through m_value. The key and the strings are
 * plain references that stay null until set or deserialized. Because ResEquipSuitBuffID compares
 * by value, the ID read from a row can match a key built separately with its three-argument
 * constructor.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResEquipSuitBuff")]
	public class ResEquipSuitBuff : ProtoBuf.IExtensible {
		/// <summary>
		/// Setting ID stores the same instance that was passed in, so later changes to that key
		/// object show through this row.
		/// </summary>
		private ResEquipSuitBuffID _ID;
		private string _describe;
		private string _describeRemark;
		private string _name;
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _number = new EvalueInit(0);
		private EvalueInit _addbuff = new EvalueInit(0);
		private EvalueInit _attack = new EvalueInit(0);
		private EvalueInit _maxHP = new EvalueInit(0);
		private EvalueInit _score = new EvalueInit(0);

		public ResEquipSuitBuff()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.Default)]
		public ResEquipSuitBuffID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "number", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int number
		{
			get { return _number.m_value; }
			set { _number.m_value = value; }
		}

		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "addbuff", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int addbuff
		{
			get { return _addbuff.m_value; }
			set { _addbuff.m_value = value; }
		}

		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = "describe", DataFormat = ProtoBuf.DataFormat.Default)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}

		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = "describeRemark", DataFormat = ProtoBuf.DataFormat.Default)]
		public string describeRemark
		{
			get { return _describeRemark; }
			set { _describeRemark = value; }
		}

		[ProtoBuf.ProtoMember(6, IsRequired = true, Name = "attack", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int attack
		{
			get { return _attack.m_value; }
			set { _attack.m_value = value; }
		}

		[ProtoBuf.ProtoMember(7, IsRequired = true, Name = "maxHP", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int maxHP
		{
			get { return _maxHP.m_value; }
			set { _maxHP.m_value = value; }
		}

		[ProtoBuf.ProtoMember(8, IsRequired = true, Name = "score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}

		/// <summary>
		/// Tag 9 is written after tag 8 even though the field is declared with the strings above.
		/// Tag numbers, not declaration order, identify each member on the wire.
		/// </summary>
		[ProtoBuf.ProtoMember(9, IsRequired = true, Name = "name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
