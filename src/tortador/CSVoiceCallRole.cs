/*
 * A protobuf-net message holding only a required channel_type under tag 1. SCVoiceCallRole puts
 * channel_type at tag 3 instead, and the tag number, not the field name, decides where a value
 * lands.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"CSVoiceCallRole")]
	public class CSVoiceCallRole : IExtensible
	{
		public CSVoiceCallRole() {}

		private int _channel_type;
		[ProtoMember(1, IsRequired = true, Name = @"channel_type", DataFormat = DataFormat.TwosComplement)]
        public int channel_type
        {
            get { return _channel_type; }
            set { _channel_type = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
