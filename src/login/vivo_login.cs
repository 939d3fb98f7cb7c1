/*
 * A protobuf-net message with a single optional string, access_token, as field 1; it defaults to
 * empty and is skipped on the wire while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"vivo_login")]
  public partial class vivo_login : global::ProtoBuf.IExtensible
  {
    private string _access_token = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"access_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string access_token
    {
      get { return _access_token; }
      set { _access_token = value; }
    }

    /// <summary>
    /// This keeps fields with undeclared tags, so fields sent by peers with a larger schema pass
    /// through this message unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
