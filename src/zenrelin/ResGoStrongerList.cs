/*
 * Wraps GoStronger records in a single list object, serialized as repeated protobuf field 1.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResGoStrongerList")]
	public class ResGoStrongerList : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Created once and never replaced, so it is never null. Callers and the deserializer fill
		/// it in place.
		/// </summary>
		private readonly System.Collections.Generic.List<GoStronger> _list = new System.Collections.Generic.List<GoStronger>();

		public ResGoStrongerList()
		{
		}

		[ProtoBuf.ProtoMember(1, Name = "list", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<GoStronger> list
		{
			get { return _list; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
