/*
 * A protobuf-net message with a single optional string, openid, as field 1; it starts empty and is
 * omitted while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yn_login")]
  public partial class yn_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The initialiser and DefaultValue("") agree, so an omitted field deserializes to the empty
    /// string.
    /// </summary>
    private string _openid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
