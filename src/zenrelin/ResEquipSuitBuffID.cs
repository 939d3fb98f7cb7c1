/*
 * Three-part key of quality, star and equiplevel for suit-buff rows, serialized as protobuf fields
 * 1 to 3 and compared by value. The parameterless constructor serves deserialization and leaves
 * all parts at 0. The three-argument constructor sets them through the properties. Equals and
 * GetHashCode use the same three values, so equal keys always hash alike.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResEquipSuitBuffID")]
	public class ResEquipSuitBuffID : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _quality = new EvalueInit(0);
		private EvalueInit _star = new EvalueInit(0);
		private EvalueInit _equiplevel = new EvalueInit(0);

		public ResEquipSuitBuffID()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "quality", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality.m_value; }
			set { _quality.m_value = value; }
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "star", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int star
		{
			get { return _star.m_value; }
			set { _star.m_value = value; }
		}

		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "equiplevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int equiplevel
		{
			get { return _equiplevel.m_value; }
			set { _equiplevel.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		public ResEquipSuitBuffID(int qua_, int star_, int equipLevel_)
		{
			quality = qua_;
			star = star_;
			equiplevel = equipLevel_;
		}

		public override int GetHashCode()
		{
			// Example: quality 3, star 2, equiplevel 5 gives 3000 + 2 + 50000 = 53002.
			return quality * 1000 + star + equiplevel * 10000;
		}

		public bool Equals(ResEquipSuitBuffID obj)
		{
			// A null argument returns false before any field is read.
			return (obj != null) && (obj.quality == quality) && (obj.star == star) && (obj.equiplevel == equiplevel);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// The as cast yields null for any other type, so such objects compare unequal instead
			// of throwing.
			ResEquipSuitBuffID p = obj as ResEquipSuitBuffID;
			if (p == null)
			{
				return false;
			}
			return Equals(p);
		}

	}
}
