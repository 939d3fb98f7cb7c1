/*
 * Condition record with a type and two integer parameters, serialized as required protobuf fields
 * 1 to 3. Each value sits in its own EvalueInit wrapper and is read and written through that
 * wrapper's m_value.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "PetLockCondition")]
	public class PetLockCondition : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// A fresh instance reads 0 for all three values because each wrapper is built with 0. The
		/// setters change m_value in place rather than swapping the wrapper.
		/// </summary>
		private EvalueInit _type = new EvalueInit(0);
		private EvalueInit _param1 = new EvalueInit(0);
		private EvalueInit _param2 = new EvalueInit(0);

		public PetLockCondition()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "param1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int param1
		{
			get { return _param1.m_value; }
			set { _param1.m_value = value; }
		}

		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "param2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int param2
		{
			get { return _param2.m_value; }
			set { _param2.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
