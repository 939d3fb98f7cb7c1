/*
 * A protobuf-net message with one optional string, sessionid, as field 1; it defaults to empty and
 * is skipped on the wire when empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"youku_login")]
  public partial class youku_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Keep the tag at 1; the property name can change without affecting serialized data.
    /// </summary>
    private string _sessionid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sessionid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sessionid
    {
      get { return _sessionid; }
      set { _sessionid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
