/*
 * Wraps a table of ResFuWenTaoZhuang rows as one protobuf-net message, with the rows at tag 1 and
 * an extension store that keeps unknown tags across a read and a rewrite.
 */
using System;
using System.Collections.Generic;

namespace zenrelin
{
    [global::ProtoBuf.ProtoContract(Name = @"ResFuWenTaoZhuangList")]
    [System.Serializable]
    public class ResFuWenTaoZhuangList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Readonly with no setter. Reading appends to this instance, so the list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResFuWenTaoZhuang> _list = new global::System.Collections.Generic.List<ResFuWenTaoZhuang>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResFuWenTaoZhuang> list
        {
            get { return _list; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
