/*
 * Holds ResText records as repeated field 1 of the protobuf-net message ResTextList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResTextList")]
	public class ResTextList : IExtensible
	{
		/// <summary>
		/// Never null; protobuf-net appends decoded ResText entries to it through the getter.
		/// </summary>
		private readonly List<ResText> _list = new List<ResText>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResText> list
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
