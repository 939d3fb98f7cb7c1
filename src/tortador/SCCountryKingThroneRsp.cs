/*
 * Protobuf-net message with two optional strings, countryName under tag 1 and kingName under tag
 * 2, both defaulting to the empty string.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryKingThroneRsp")]
  public partial class SCCountryKingThroneRsp : global::ProtoBuf.IExtensible
  {
    private string _countryName = "";
    /// <summary>
    /// An empty string matches the DefaultValue and is not written. The reader then keeps the ""
    /// initializer, so decoding never leaves this property null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"countryName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string countryName
    {
      get { return _countryName; }
      set { _countryName = value; }
    }

    private string _kingName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"kingName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string kingName
    {
      get { return _kingName; }
      set { _kingName = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
