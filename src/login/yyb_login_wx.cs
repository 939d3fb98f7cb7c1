/*
 * A protobuf-net message with openid as field 1 and accessToken as field 2; both are optional
 * strings that default to empty and are skipped while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yyb_login_wx")]
  public partial class yyb_login_wx : global::ProtoBuf.IExtensible
  {
    private string _openid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }

    /// <summary>
    /// The tags and types match yyb_login_sq, so bytes from one deserialize into the other, and
    /// accessToken then receives the openkey value.
    /// </summary>
    private string _accessToken = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accessToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accessToken
    {
      get { return _accessToken; }
      set { _accessToken = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
