/*
 * Pairs an id with a rate as required protobuf fields 1 and 2, storing both ints in EvalueInit
 * wrappers that begin at 0.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "RandomSkill")]
	public class RandomSkill : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _rate = new EvalueInit(0);

		public RandomSkill()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		/// <summary>
		/// TwosComplement writes a plain varint, so small non-negative rates stay short while a
		/// negative rate always takes ten bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "rate", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int rate
		{
			get { return _rate.m_value; }
			set { _rate.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
