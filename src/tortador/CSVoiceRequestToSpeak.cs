/*
 * A protobuf-net message with one required channel_type at tag 1, written even when zero.
 * SCVoiceRequestToSpeak places channel_type at tag 2, after a role_name_list at tag 1.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"CSVoiceRequestToSpeak")]
	public class CSVoiceRequestToSpeak : IExtensible
	{
		public CSVoiceRequestToSpeak() {}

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
