/*
 * A protobuf-net message with two required ints, channel_type at tag 1 and speak_type at tag 2.
 * The layout is exactly that of CSVoiceChangeSpeakMode.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceChangeSpeakMode")]
	public class SCVoiceChangeSpeakMode : IExtensible
	{
		public SCVoiceChangeSpeakMode() {}

		private int _channel_type;
		[ProtoMember(1, IsRequired = true, Name = @"channel_type", DataFormat = DataFormat.TwosComplement)]
        public int channel_type
        {
            get { return _channel_type; }
            set { _channel_type = value; }
        }

		/// <summary>
		/// Both fields are required, so both are written on every serialize; a zero speak_type
		/// still appears in the bytes.
		/// </summary>
		private int _speak_type;
		[ProtoMember(2, IsRequired = true, Name = @"speak_type", DataFormat = DataFormat.TwosComplement)]
        public int speak_type
        {
            get { return _speak_type; }
            set { _speak_type = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
