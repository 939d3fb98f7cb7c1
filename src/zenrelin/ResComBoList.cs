/*
 * Wraps ResCombo records as the protobuf-net message ResComBoList, repeated in field 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace zenrelin
{
	[Serializable, ProtoContract(Name=@"ResComBoList")]
	public class ResComBoList : IExtensible
	{
		/// <summary>
		/// Readonly and never null; protobuf-net fills it through the getter by adding to it, so
		/// decoded records append.
		/// </summary>
		private readonly List<ResCombo> _list = new List<ResCombo>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResCombo> list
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
