/*
 * Wraps ResMonsterModel records as repeated field 1 of the protobuf-net message
 * ResMonsterModelList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResMonsterModelList")]
	public class ResMonsterModelList : IExtensible
	{
		/// <summary>
		/// Readonly and built at construction, so the list is never null; an empty list writes no
		/// field 1 entries.
		/// </summary>
		private readonly List<ResMonsterModel> _list = new List<ResMonsterModel>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResMonsterModel> list
		{
			get { return _list; }
		}
        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
    }
    
}
