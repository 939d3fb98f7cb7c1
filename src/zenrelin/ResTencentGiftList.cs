/*
 * Bundles ResTencentGift records into repeated protobuf field 1.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResTencentGiftList")]
	public class ResTencentGiftList : ProtoBuf.IExtensible {
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Only a getter exists, so the list object is fixed for the instance's lifetime and
		/// protobuf-net appends decoded gifts to it.
		/// </summary>
		private readonly System.Collections.Generic.List<ResTencentGift> _list = new System.Collections.Generic.List<ResTencentGift>();

		public ResTencentGiftList()
		{
		}

		[ProtoBuf.ProtoMember(1, Name = "list", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<ResTencentGift> list
		{
			get { return _list; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
