/*
 * A protobuf-net message with a repeated string role_name_list at tag 1 and two required ints,
 * channel_type at tag 2 and speak_type at tag 3. The field order here follows the tags, but
 * protobuf-net matches fields by tag number, not by position.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceEnterChannel")]
	public class SCVoiceEnterChannel : IExtensible
	{
		public SCVoiceEnterChannel() {}
			
		/// <summary>
		/// protobuf-net fills this get-only list in place. With no names, tag 1 does not appear in
		/// the output.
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

		private int _speak_type;
		[ProtoMember(3, IsRequired = true, Name = @"speak_type", DataFormat = DataFormat.TwosComplement)]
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
