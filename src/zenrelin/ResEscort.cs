/*
 * Describes one ResEscort protobuf-net record of twelve required values on tags 1 to 12. Ten of
 * them are integers held in EvalueInit wrappers, and two, upchance and giftrob, are floats held in
 * EvalueFloat wrappers. All backing fields are declared together up front, and each property
 * further down simply forwards to its wrapper's m_value. ResGuild.escort holds a list of these
 * records.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEscort")]
    public class ResEscort : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Every wrapper starts at 0, so a new ResEscort reads 0 for every value until it is
        /// assigned or deserialized.
        /// </summary>
        private EvalueInit _exp = new EvalueInit(0);
        private EvalueInit _quality = new EvalueInit(0);
        private EvalueInit _upID = new EvalueInit(0);
        /// <summary>
        /// upchance and giftrob use EvalueFloat instead of EvalueInit, matching their float
        /// properties.
        /// </summary>
        private EvalueFloat _upchance = new EvalueFloat(0);
        private EvalueInit _upnum = new EvalueInit(0);
        private EvalueInit _giftID = new EvalueInit(0);
        private EvalueInit _giftnum = new EvalueInit(0);
        private EvalueFloat _giftrob = new EvalueFloat(0);
        private EvalueInit _dropID = new EvalueInit(0);
        private EvalueInit _showID = new EvalueInit(0);
        private EvalueInit _dropnum = new EvalueInit(0);
        private EvalueInit _giftc = new EvalueInit(0);

        /// <summary>
        /// TwosComplement writes exp as a standard varint, so a value such as 300 takes two bytes
        /// and any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp.m_value; } set { _exp.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"upID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int upID
        {
            get { return _upID.m_value; }
            set { _upID.m_value = value; }
        }
        /// <summary>
        /// FixedSize writes upchance as a 32-bit little-endian float in exactly four bytes, so
        /// 0.25f takes the same space as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"upchance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float upchance
        {
            get { return _upchance.m_value; } set { _upchance.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"upnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int upnum
        {
            get { return _upnum.m_value; } set { _upnum.m_value = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"giftID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int giftID
        {
            get { return _giftID.m_value; } set { _giftID.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"giftnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int giftnum
        {
            get { return _giftnum.m_value; } set { _giftnum.m_value = value; }
        }
        /// <summary>
        /// giftrob uses the same four-byte fixed encoding as upchance, and IsRequired writes it
        /// even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"giftrob", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float giftrob
        {
            get { return _giftrob.m_value; } set { _giftrob.m_value = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"dropID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dropID
        {
            get { return _dropID.m_value; } set { _dropID.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"showID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int showID
        {
            get { return _showID.m_value; } set { _showID.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"dropnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dropnum
        {
            get { return _dropnum.m_value; } set { _dropnum.m_value = value; }
        }

        /// <summary>
        /// giftc has the last tag, so any higher tag in the stream goes to the extension object
        /// instead of to a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"giftc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int giftc
        {
            get { return _giftc.m_value; } set { _giftc.m_value = value; }
        }


        /// <summary>
        /// Returns the holder for unknown tags, creating it on first request only when
        /// createIfMissing is true. Reading a message with no unknown tags therefore leaves
        /// extensionObject null.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
