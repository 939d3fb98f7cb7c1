/*
 * Describes WorshipPrize rows for protobuf-net. Each ResWorshipPrize has an integer ID, a mailID
 * and a repeated list of WorshipPrizeItem entries, each one an id and num pair.
 * ResWorshipPrizeList holds all rows under tag 1. Numbers are kept in EvalueInit holders and are
 * read and written through m_value. Every message here keeps unknown tags through IExtensible.
 */
using System;
using System.Collections.Generic;

namespace zenrelin
{
    [global::ProtoBuf.ProtoContract(Name = @"WorshipPrizeItem")]
    [System.Serializable]
    public class WorshipPrizeItem : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// WorshipPrizeItem has the same shape and tags as WorshipItem, but it is a separate type,
        /// so one cannot be passed where the other is expected.
        /// </summary>
        private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::ProtoBuf.ProtoContract(Name = @"ResWorshipPrize")]
    [System.Serializable]
    public class ResWorshipPrize : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Unlike ResWorship, the key here is a plain int at tag 1 rather than a sub-message.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _mailID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"mailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mailID
        {
            get { return _mailID.m_value; }
            set { _mailID.m_value = value; }
        }

        /// <summary>
        /// protobuf-net fills prizeitem in place, so reading into an existing row appends to its
        /// entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WorshipPrizeItem> _prizeitem = new global::System.Collections.Generic.List<WorshipPrizeItem>();
        [global::ProtoBuf.ProtoMember(3, Name = @"prizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorshipPrizeItem> prizeitem
        {
            get { return _prizeitem; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ResWorshipPrizeList")]
    [System.Serializable]
    public class ResWorshipPrizeList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Rows are appended here on read, and the list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResWorshipPrize> _list = new global::System.Collections.Generic.List<ResWorshipPrize>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResWorshipPrize> list
        {
            get { return _list; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
