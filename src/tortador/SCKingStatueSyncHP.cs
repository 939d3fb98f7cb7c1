/*
 * A protobuf-net message with three required fields: an int country at tag 1 and the longs rid and
 * hp at tags 2 and 3. Each is written even when zero.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCKingStatueSyncHP")]
	public class SCKingStatueSyncHP : IExtensible
	{
		public SCKingStatueSyncHP() {}

		private int _country;
		[ProtoMember(1, IsRequired = true, Name = @"country", DataFormat = DataFormat.TwosComplement)]
        public int country
        {
            get { return _country; }
            set { _country = value; }
        }

		/// <summary>
		/// rid and hp use TwosComplement, so they are plain varints: small positive values take one
		/// byte and negatives take ten.
		/// </summary>
		private long _rid;
		[ProtoMember(2, IsRequired = true, Name = @"rid", DataFormat = DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }

		private long _hp;
		[ProtoMember(3, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
        public long hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
