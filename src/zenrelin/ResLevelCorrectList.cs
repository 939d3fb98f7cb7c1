/*
 * Carries ResLevelCorrect records as repeated field 1 of the protobuf-net message
 * ResLevelCorrectList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResLevelCorrectList")]
	public class ResLevelCorrectList : IExtensible
	{
		/// <summary>
		/// Never null and has no setter; deserializing into an existing instance adds to the items
		/// already present.
		/// </summary>
		private readonly List<ResLevelCorrect> _list = new List<ResLevelCorrect>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResLevelCorrect> list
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
