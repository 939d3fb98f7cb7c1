/*
 * A protobuf-net message with openId, token and sign as fields 1 to 3; all are optional strings
 * that start empty and are left out of the serialized form while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yiwan_login")]
  public partial class yiwan_login : global::ProtoBuf.IExtensible
  {
    private string _openId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openId
    {
      get { return _openId; }
      set { _openId = value; }
    }

    private string _token = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }

    /// <summary>
    /// sign is stored as received, and nothing in this class computes or checks it.
    /// </summary>
    private string _sign = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }

    /// <summary>
    /// Unknown fields from the wire land here, in a store created lazily, and are written back when
    /// the message is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
