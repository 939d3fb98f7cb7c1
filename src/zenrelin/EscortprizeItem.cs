/*
 * Pairs two required integers, id on tag 1 and num on tag 2, as one element of
 * Escortprize.prizeitem. Each is kept in an EvalueInit wrapper whose m_value the properties pass
 * through.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EscortprizeItem")]
    public class EscortprizeItem : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private EvalueInit _id = new EvalueInit(0);
        private EvalueInit _num = new EvalueInit(0);


        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

        /// <summary>
        /// Lets protobuf-net store and fetch tags this class does not declare, creating the holder
        /// only when createIfMissing is true.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
