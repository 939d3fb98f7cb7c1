/*
 * A protobuf-net message with three required fields: int job at tag 1, string role_name at tag 2
 * and int channel_type at tag 3. Here channel_type sits at tag 3, unlike the tag 1 it has in
 * CSVoiceCallRole.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceCallRole")]
	public class SCVoiceCallRole : IExtensible
	{
		public SCVoiceCallRole() {}
			
		private int _job;
		[ProtoMember(1, IsRequired = true, Name = @"job", DataFormat = DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }

		/// <summary>
		/// Unlike role_name in VoiceCommanderMember, this field has no empty-string default and
		/// starts out null.
		/// </summary>
		private string _role_name;
		[ProtoMember(2, IsRequired = true, Name = @"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

		private int _channel_type;
		[ProtoMember(3, IsRequired = true, Name = @"channel_type", DataFormat = DataFormat.TwosComplement)]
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
