/*
 * A protobuf-net message with a required channel_type at tag 1, followed by a repeated string
 * role_name_list at tag 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceEndSpeak")]
	public class SCVoiceEndSpeak : IExtensible
	{
		public SCVoiceEndSpeak() {}

		private int _channel_type;
		[ProtoMember(1, IsRequired = true, Name = @"channel_type", DataFormat = DataFormat.TwosComplement)]
        public int channel_type
        {
            get { return _channel_type; }
            set { _channel_type = value; }
        }
			
		/// <summary>
		/// Each name is written as its own tag 2 entry. The list is never null, and reading adds to
		/// whatever it already holds.
		/// </summary>
		private readonly List<string> _role_name_list = new List<string>();
		[ProtoMember(2, Name = @"role_name_list", DataFormat = DataFormat.Default)]
		public List<string> role_name_list
		{
			get { return _role_name_list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
