/*
 * Defines a protobuf-net message that pairs an optional int at tag 1 with a repeated list of
 * TreasureGoods sub-messages at tag 2, each element written as its own length-delimited record.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDigTreasureRsp")]
  public partial class SCDigTreasureRsp : global::ProtoBuf.IExtensible
  {
    private int _EventType = default(int);
    /// <summary>
    /// TwosComplement means a plain varint: 2 encodes as 08 02, a negative value sign-extends to
    /// ten payload bytes, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"EventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EventType
    {
      get { return _EventType; }
      set { _EventType = value; }
    }

    /// <summary>
    /// Created with the instance and getter-only, so it is never null; an empty list writes nothing
    /// and reads back empty.
    /// </summary>
    private global::System.Collections.Generic.List<TreasureGoods> _goods = new global::System.Collections.Generic.List<TreasureGoods>();
    [global::ProtoBuf.ProtoMember(2, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TreasureGoods> goods
    {
      get { return _goods; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
