/*
 * Monster entry inside a ResTower: an id and a number as required protobuf fields 1 and 2, each
 * stored in an EvalueInit wrapper that starts at 0.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResTowerMonster")]
	public class ResTowerMonster : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _number = new EvalueInit(0);

		public ResTowerMonster()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		/// <summary>
		/// A fresh entry reads number 0 until it is set or deserialized. The setter changes the
		/// wrapper's m_value in place.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "number", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int number
		{
			get { return _number.m_value; }
			set { _number.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
