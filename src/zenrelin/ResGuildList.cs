/*
 * Wraps a repeated list of ResGuild records on tag 1 as the outer protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGuildList")]
    public class ResGuildList : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Never null and without a setter, so deserialization appends each ResGuild it reads into
        /// this one list.
        /// </summary>
        private readonly List<ResGuild> _list = new List<ResGuild>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResGuild> list
        {
            get { return _list; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
