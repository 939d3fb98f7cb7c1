/*
 * Wraps a repeated list of ResGongHuiMap records on tag 1 as the outer protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGongHuiMapList")]
    public class ResGongHuiMapList : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Created with the object and exposed without a setter, so readers get a non-null list and
        /// deserialization adds records into it.
        /// </summary>
        private readonly List<ResGongHuiMap> _list = new List<ResGongHuiMap>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResGongHuiMap> list
        {
            get { return _list; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
