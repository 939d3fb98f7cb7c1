/*
 * Defines a two-part key of sort and state with value equality and hashing, a row that maps that
 * key to an openlevel, and a list that carries the whole table through protobuf-net. ResFuWenOpen
 * holds the key as a sub-message at tag 1. Equals and GetHashCode compare the pair by value, so
 * two keys read separately with the same numbers count as equal in hashed collections.
 */
using System;
using System.Collections.Generic;

namespace zenrelin
{
    [global::ProtoBuf.ProtoContract(Name = @"FuWenOpenID")]
    [System.Serializable]
    public class FuWenOpenID : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private EvalueInit _sort = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sort
        {
            get { return _sort.m_value; }
            set { _sort.m_value = value; }
        }

        private EvalueInit _state = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state.m_value; }
            set { _state.m_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Parameterless constructor that lets protobuf-net create an instance before filling sort
        /// and state.
        /// </summary>
        public FuWenOpenID()
        {
        }

        /// <summary>
        /// Assigns through the properties, so the values land in the holders.
        /// </summary>
        public FuWenOpenID(int _sort, int _state)
        {
            this.sort = _sort;
            this.state = _state;
        }

        /// <summary>
        /// Packs the pair into one int. For example, sort 3 and state 7 give 3007. Different pairs
        /// can share a hash: (1, 1000) and (2, 0) both give 2000, and Equals still tells them
        /// apart. A sort above 2147483 pushes the product past the int range.
        /// </summary>
        public override int GetHashCode()
        {
            return this.sort * 1000 + this.state;
        }

        /// <summary>
        /// Compares both parts and reads obj directly, so obj must not be null here. The object
        /// overload below screens out null first.
        /// </summary>
        public bool Equals(FuWenOpenID obj)
        {
            return obj.sort == this.sort && obj.state == this.state;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The as cast yields null for any other type, so a different type compares unequal
            // instead of throwing.
            FuWenOpenID objAsPart = obj as FuWenOpenID;
            if (objAsPart == null)
            {
                return false;
            }
            else
            {
                return Equals(objAsPart);
            }
        }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ResFuWenOpen")]
    [System.Serializable]
    public class ResFuWenOpen : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The key starts null. It is replaced as a whole by the setter, or by protobuf-net when it
        /// reads the tag 1 sub-message.
        /// </summary>
        private FuWenOpenID _ID = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FuWenOpenID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private EvalueInit _openlevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"openlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int openlevel
        {
            get { return _openlevel.m_value; }
            set { _openlevel.m_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ResFuWenOpenList")]
    [System.Serializable]
    public class ResFuWenOpenList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Readonly with no setter. Reading appends rows to this instance, so the list is never
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResFuWenOpen> _list = new global::System.Collections.Generic.List<ResFuWenOpen>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResFuWenOpen> list
        {
            get { return _list; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
