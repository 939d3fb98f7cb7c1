/*
 * A protobuf-net message holding one required VoiceAnchorInfo at tag 1, written as a nested
 * message.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceAnchorChange")]
	public class SCVoiceAnchorChange : IExtensible
	{
		public SCVoiceAnchorChange() {}

		/// <summary>
		/// anchor is null on a new instance until it is assigned or filled by a read.
		/// </summary>
		private VoiceAnchorInfo _anchor;
		[ProtoMember(1, IsRequired = true, Name = @"anchor", DataFormat = DataFormat.Default)]
        public VoiceAnchorInfo anchor
        {
            get { return _anchor; }
            set { _anchor = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
