/*
 * A protobuf-net message carrying one required int id under tag 1, which is written even when
 * zero. SCVoiceAnchorGift also uses tag 1 for id, alongside a rid and a name.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"CSVoiceAnchorGift")]
	public class CSVoiceAnchorGift : IExtensible
	{
		public CSVoiceAnchorGift() {}

		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
