/*
 * Carries a repeated list of ZlpInfo messages under tag 1 for protobuf-net to read and write,
 * along with any unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildZlpInfoRsp")]
  public partial class SCGuildZlpInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// There is no setter, so deserializing appends to this list; each element is written with its
    /// own key 0x0A and length prefix, and an empty list adds no bytes.
    /// </summary>
    private global::System.Collections.Generic.List<ZlpInfo> _items = new global::System.Collections.Generic.List<ZlpInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ZlpInfo> items
    {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
