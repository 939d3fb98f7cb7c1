/*
 * Holds ResDamage records as the repeated field 1 of the protobuf-net message ResDamageList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResDamageList")]
	public class ResDamageList : IExtensible
	{
		private readonly List<ResDamage> _list = new List<ResDamage>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResDamage> list
		{
			get { return _list; }
		}
        /// <summary>
        /// Keeps fields read from the stream that no member maps, so protobuf-net can write them
        /// back; created lazily by GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
    }
    
}
