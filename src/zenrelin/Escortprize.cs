/*
 * Describes one record of a protobuf-net message: five required integers and a repeated list of
 * EscortprizeItem entries, bound to wire tags 1 through 6. Each integer is stored in its own
 * EvalueInit wrapper, and the public properties only read or write that wrapper's m_value, so
 * serialization passes through them. ResEscortprizeList carries lists of these records.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Escortprize")]
    public class Escortprize : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private EvalueInit _ID = new EvalueInit(0);
        /// <summary>
        /// IsRequired makes protobuf-net write this tag even when the value is 0. TwosComplement
        /// encodes it as a plain varint, so 5 takes one byte while -1 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _text = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int text
        {
            get { return _text.m_value; }
            set { _text.m_value = value; }
        }

        private EvalueInit _title = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int title
        {
            get { return _title.m_value; }
            set { _title.m_value = value; }
        }

        private EvalueInit _sender = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"sender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sender
        {
            get { return _sender.m_value; }
            set { _sender.m_value = value; }
        }
        private EvalueInit _mailID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"mailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mailID
        {
            get { return _mailID.m_value; }
            set { _mailID.m_value = value; }
        }

        /// <summary>
        /// Created with the object and never replaced, so prizeitem is never null. With no setter,
        /// deserialization adds items to this same list, and an empty list writes no tag 6 at all.
        /// </summary>
        private readonly List<EscortprizeItem> _prizeitem = new List<EscortprizeItem>();
        [global::ProtoBuf.ProtoMember(6, Name = @"prizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EscortprizeItem> prizeitem
        {
            get { return _prizeitem; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
