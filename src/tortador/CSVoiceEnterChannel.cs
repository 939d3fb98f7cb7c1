/*
 * A protobuf-net message with one required channel_type at tag 1. SCVoiceEnterChannel puts
 * channel_type at tag 2, behind a role_name_list at tag 1, so the two types' tags do not line up.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"CSVoiceEnterChannel")]
	public class CSVoiceEnterChannel : IExtensible
	{
		public CSVoiceEnterChannel() {}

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
