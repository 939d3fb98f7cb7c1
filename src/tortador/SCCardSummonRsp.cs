/*
 * Wraps a single optional nested message at field 1 in a protobuf-net contract, and the property
 * may be null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCardSummonRsp")]
  public partial class SCCardSummonRsp : global::ProtoBuf.IExtensible
  {
    private CardInfo_one _card = null;
    /// <summary>
    /// A null card writes nothing, and an absent field 1 leaves it null after a read, so consumers
    /// must check for null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CardInfo_one card
    {
      get { return _card; }
      set { _card = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
