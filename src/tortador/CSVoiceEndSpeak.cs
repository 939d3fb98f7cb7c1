/*
 * A protobuf-net message with a single required channel_type at tag 1. SCVoiceEndSpeak also keeps
 * channel_type at tag 1 and adds a role_name_list at tag 2.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"CSVoiceEndSpeak")]
	public class CSVoiceEndSpeak : IExtensible
	{
		public CSVoiceEndSpeak() {}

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
