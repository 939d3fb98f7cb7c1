/*
 * Describes Worship table rows for protobuf-net. Each ResWorship row is keyed by a WorshipID
 * sub-message that holds a type and a times count. A row also gives a cost as an item id and an
 * amount, lists WorshipItem entries of id and num, and adds VIPneed and WorshipValue.
 * ResWorshipList carries all rows under tag 1. Unlike the FuWen key types, WorshipID overrides
 * neither Equals nor GetHashCode, so two instances with the same numbers are equal only by
 * reference.
 */
using System;
using System.Collections.Generic;

namespace zenrelin
{
    [global::ProtoBuf.ProtoContract(Name = @"WorshipItem")]
    [System.Serializable]
    public class WorshipItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unknown-field store, created only when it is requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// id and num form a plain pair. Nothing here checks num for zero or negative values.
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


    [global::ProtoBuf.ProtoContract(Name = @"WorshipID")]
    [System.Serializable]
    public class WorshipID : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// type and times together form the row key. Because the class keeps object's reference
        /// equality, matching a row means comparing both fields directly.
        /// </summary>
        private EvalueInit _type = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }

        private EvalueInit _times = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times.m_value; }
            set { _times.m_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::ProtoBuf.ProtoContract(Name = @"ResWorship")]
    [System.Serializable]
    public class ResWorship : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Starts null until it is set or read from tag 1.
        /// </summary>
        private WorshipID _ID = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WorshipID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// costid and costnum are separate ints at tags 2 and 3, not a nested message like the
        /// entries in item.
        /// </summary>
        private EvalueInit _costid = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"costid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int costid
        {
            get { return _costid.m_value; }
            set { _costid.m_value = value; }
        }

        private EvalueInit _costnum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"costnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int costnum
        {
            get { return _costnum.m_value; }
            set { _costnum.m_value = value; }
        }

        /// <summary>
        /// Repeated with no IsRequired. protobuf-net adds to this readonly list, so it is never
        /// null and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WorshipItem> _item = new global::System.Collections.Generic.List<WorshipItem>();
        [global::ProtoBuf.ProtoMember(4, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorshipItem> item
        {
            get { return _item; }
        }

        /// <summary>
        /// Only tag 5 identifies this value on the wire, so renaming the property leaves stored
        /// data readable.
        /// </summary>
        private EvalueInit _VIPneed = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"VIPneed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int VIPneed
        {
            get { return _VIPneed.m_value; }
            set { _VIPneed.m_value = value; }
        }

        private EvalueInit _WorshipValue = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"WorshipValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WorshipValue
        {
            get { return _WorshipValue.m_value; }
            set { _WorshipValue.m_value = value; }
        }
        /// <summary>
        /// Passes the store by reference for lazy creation.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ResWorshipList")]
    [System.Serializable]
    public class ResWorshipList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Filled in place on read and never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResWorship> _list = new global::System.Collections.Generic.List<ResWorship>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResWorship> list
        {
            get { return _list; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
