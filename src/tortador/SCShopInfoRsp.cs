/*
 * Carries a repeated list of shopinfo messages under tag 1 as a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShopInfoRsp")]
  public partial class SCShopInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created empty with the object and exposed without a setter; decoding appends to it, so
    /// merging into an instance that already holds shops keeps the old entries as well.
    /// </summary>
    private global::System.Collections.Generic.List<shopinfo> _shops = new global::System.Collections.Generic.List<shopinfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"shops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<shopinfo> shops
    {
      get { return _shops; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
