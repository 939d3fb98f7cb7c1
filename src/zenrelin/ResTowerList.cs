/*
 * Top-level holder of ResTower entries as repeated protobuf field 1.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResTowerList")]
	public class ResTowerList : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Readonly and never null. protobuf-net adds each decoded ResTower to this instance,
		/// appending if it already has entries.
		/// </summary>
		private readonly System.Collections.Generic.List<ResTower> _list = new System.Collections.Generic.List<ResTower>();

		public ResTowerList()
		{
		}

		[ProtoBuf.ProtoMember(1, Name = "list", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<ResTower> list
		{
			get { return _list; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
