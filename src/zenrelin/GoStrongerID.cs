/*
 * Two-integer key for a GoStronger record, written as required protobuf fields 1 (id) and 2
 * (type). Each value lives in an EvalueInit wrapper that starts at 0 and is accessed through its
 * m_value.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "GoStrongerID")]
	public class GoStrongerID : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _type = new EvalueInit(0);

		public GoStrongerID()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}

		/// <summary>
		/// Unrecognised tags from a stream are held in extensionObject, which is created lazily, so
		/// rewriting the object keeps them.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
