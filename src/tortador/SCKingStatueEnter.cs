/*
 * A protobuf-net message with a nested UnitDetailInfo at tag 1 and a required long hp at tag 2.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCKingStatueEnter")]
	public class SCKingStatueEnter : IExtensible
	{
		public SCKingStatueEnter() {}

		/// <summary>
		/// There is no initializer, so units stays null on a new instance until it is set or filled
		/// by deserialization. DataFormat.Default nests it as a length-prefixed sub-message.
		/// </summary>
		private UnitDetailInfo _units;
		[ProtoMember(1, IsRequired = true, Name = @"units", DataFormat = DataFormat.Default)]
        public UnitDetailInfo units
        {
            get { return _units; }
            set { _units = value; }
        }

		private long _hp;
		[ProtoMember(2, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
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
