/*
 * A protobuf-net message with one required channel_type at tag 1. CSVoiceCallRole,
 * CSVoiceEndSpeak, CSVoiceEnterChannel and CSVoiceRequestToSpeak have the same layout, so the
 * bytes alone do not say which of these types was sent.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"CSVoiceCallRoleCD")]
	public class CSVoiceCallRoleCD : IExtensible
	{
		public CSVoiceCallRoleCD() {}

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
