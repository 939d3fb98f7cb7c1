/*
 * A protobuf-net message with one optional string, ticket, as field 1; it defaults to empty and is
 * not written while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yingyonghui_login")]
  public partial class yingyonghui_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty ticket and a missing one look the same to the reader, since both yield "".
    /// </summary>
    private string _ticket = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
