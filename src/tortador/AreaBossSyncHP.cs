/*
 * A protobuf-net contract for one HP record holding seq, m_id and hp. It is serialized as an
 * element of the hps list in SCAreaBossSyncHP. All three fields are required, so each is written
 * even when it is zero.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"AreaBossSyncHP")]
	public class AreaBossSyncHP : IExtensible
	{
		public AreaBossSyncHP() {}

		private int _seq;
		[ProtoMember(1, IsRequired = true, Name = @"seq", DataFormat = DataFormat.TwosComplement)]
        public int seq
        {
            get { return _seq; }
            set { _seq = value; }
        }

		private int _m_id;
		[ProtoMember(2, IsRequired = true, Name = @"m_id", DataFormat = DataFormat.TwosComplement)]
        public int m_id
        {
            get { return _m_id; }
            set { _m_id = value; }
        }

		private long _hp;
		/// <summary>
		/// hp is a long encoded as a plain varint, so a negative value takes ten bytes on the wire.
		/// </summary>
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
