/*
 * A protobuf-net contract with a required long rid at tag 3 and a required string name at tag 4.
 * It is nested in SCVoiceAnchorChange and SCVoiceINfo.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"VoiceAnchorInfo")]
	public class VoiceAnchorInfo : IExtensible
	{
		public VoiceAnchorInfo() {}

		private long _rid;
		/// <summary>
		/// Tags start at 3 here, so tags 1 and 2 have no member; a reader keeps any such fields in
		/// the extension object instead.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"rid", DataFormat = DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }

		private string _name;
		[ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
