/*
 * Wraps a repeated list of Escortprize records on tag 1 as the outer message that carries the
 * Escortprize entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResEscortprizeList")]
    public class ResEscortprizeList : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Never null and never replaced. Deserialization adds each Escortprize into this list, and
        /// an empty list writes nothing.
        /// </summary>
        private readonly List<Escortprize> _list = new List<Escortprize>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Escortprize> list
        {
            get { return _list; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
