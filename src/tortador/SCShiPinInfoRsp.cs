/*
 * Wraps a repeated list of ShiPinInfo messages under tag 1 for protobuf-net serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShiPinInfoRsp")]
  public partial class SCShiPinInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Getter-only and never null, so deserialization adds each embedded ShiPinInfo in wire order;
    /// an absent field and an empty list both decode to zero entries.
    /// </summary>
    private global::System.Collections.Generic.List<ShiPinInfo> _infos = new global::System.Collections.Generic.List<ShiPinInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShiPinInfo> infos
    {
      get { return _infos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
