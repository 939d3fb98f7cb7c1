/*
 * A protobuf-net message with two required ints, channel_type at tag 1 and speak_type at tag 2.
 * SCVoiceChangeSpeakMode uses the same tags and types, so bytes written from one deserialize into
 * the other.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"CSVoiceChangeSpeakMode")]
	public class CSVoiceChangeSpeakMode : IExtensible
	{
		public CSVoiceChangeSpeakMode() {}

		private int _channel_type;
		[ProtoMember(1, IsRequired = true, Name = @"channel_type", DataFormat = DataFormat.TwosComplement)]
        public int channel_type
        {
            get { return _channel_type; }
            set { _channel_type = value; }
        }

		private int _speak_type;
		/// <summary>
		/// Because the field is required, a speak_type of zero is still written rather than
		/// omitted.
		/// </summary>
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
