/*
 * Defines a protobuf-net message with one optional int, have_goods, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCNoticeGoodsRsp")]
  public partial class SCNoticeGoodsRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Encoded as a varint; 0 equals the default, so it is left off the wire and is also what a
    /// reader sees when the field is missing.
    /// </summary>
    private int _have_goods = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"have_goods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int have_goods
    {
      get { return _have_goods; }
      set { _have_goods = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
