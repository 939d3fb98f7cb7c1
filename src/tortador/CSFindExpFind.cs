/*
 * A protobuf-net message with a single required int, type, under tag 1. Because the field is
 * required, protobuf-net writes it even when the value is zero, the int default.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"CSFindExpFind")]
	public class CSFindExpFind : IExtensible
	{
		public CSFindExpFind() {}

		private int _type;
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
