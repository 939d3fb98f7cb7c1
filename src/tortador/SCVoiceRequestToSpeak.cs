/*
 * A protobuf-net message with a repeated string role_name_list at tag 1 and a required
 * channel_type at tag 2. These are the same first two tags as SCVoiceEnterChannel, without its
 * speak_type.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceRequestToSpeak")]
	public class SCVoiceRequestToSpeak : IExtensible
	{
		public SCVoiceRequestToSpeak() {}
			
		/// <summary>
		/// The list is never null, and protobuf-net appends each decoded name to it.
		/// </summary>
		private readonly List<string> _role_name_list = new List<string>();
		[ProtoMember(1, Name = @"role_name_list", DataFormat = DataFormat.Default)]
		public List<string> role_name_list
		{
			get { return _role_name_list; }
		}

		private int _channel_type;
		[ProtoMember(2, IsRequired = true, Name = @"channel_type", DataFormat = DataFormat.TwosComplement)]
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
