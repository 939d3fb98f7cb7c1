/*
 * A protobuf-net message carrying one required long, outTS, at tag 1. It is encoded as a plain
 * varint and written even when zero.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceCallRoleCD")]
	public class SCVoiceCallRoleCD : IExtensible
	{
		public SCVoiceCallRoleCD() {}

		private long _outTS;
		[ProtoMember(1, IsRequired = true, Name = @"outTS", DataFormat = DataFormat.TwosComplement)]
        public long outTS
        {
            get { return _outTS; }
            set { _outTS = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
