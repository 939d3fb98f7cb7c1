/*
 * Container for repeated protobuf field 1, which holds ResEquipSuitBuff rows.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResEquipSuitBuffList")]
	public class ResEquipSuitBuffList : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net adds decoded items to this same
		/// list. Deserializing into an instance that already holds rows appends to them.
		/// </summary>
		private readonly System.Collections.Generic.List<ResEquipSuitBuff> _list = new System.Collections.Generic.List<ResEquipSuitBuff>();

		public ResEquipSuitBuffList()
		{
		}

		[ProtoBuf.ProtoMember(1, Name = "list", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<ResEquipSuitBuff> list
		{
			get { return _list; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
