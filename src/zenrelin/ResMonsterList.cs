/*
 * Holds ResMonster records as repeated field 1 of the protobuf-net message ResMonsterList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResMonsterList")]
	public class ResMonsterList : IExtensible
	{
		private readonly List<ResMonster> _list = new List<ResMonster>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResMonster> list
		{
			get { return _list; }
		}
        private IExtension extensionObject;
		/// <summary>
		/// Returns the stored extension, creating it only when createIfMissing is true, which lets
		/// unknown fields survive a round trip.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
    }
    
}
