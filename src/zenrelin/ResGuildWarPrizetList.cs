/*
 * Holds every ResGuildWarPrizet entry in one repeated protobuf field numbered 1.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResGuildWarPrizetList")]
	public class ResGuildWarPrizetList : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The list exists from construction on, so list is never null even for an empty stream. A
		/// second deserialize into the same object appends to it.
		/// </summary>
		private readonly System.Collections.Generic.List<ResGuildWarPrizet> _list = new System.Collections.Generic.List<ResGuildWarPrizet>();

		public ResGuildWarPrizetList()
		{
		}

		[ProtoBuf.ProtoMember(1, Name = "list", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<ResGuildWarPrizet> list
		{
			get { return _list; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
