/*
 * Holds ResPlayer records as repeated field 1 of the protobuf-net message ResPlayerList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResPlayerList")]
	public class ResPlayerList : IExtensible
	{
		/// <summary>
		/// Getter-only and never null; protobuf-net adds each decoded ResPlayer to it rather than
		/// replacing it.
		/// </summary>
		private readonly List<ResPlayer> _list = new List<ResPlayer>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResPlayer> list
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
