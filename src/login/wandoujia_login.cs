/*
 * A protobuf-net message with one optional string, sid, as field 1; it starts empty and is omitted
 * while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"wandoujia_login")]
  public partial class wandoujia_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Renaming the property is harmless to the wire format, but changing tag 1 is not.
    /// </summary>
    private string _sid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sid
    {
      get { return _sid; }
      set { _sid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
