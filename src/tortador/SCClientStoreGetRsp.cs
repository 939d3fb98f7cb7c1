/*
 * Protobuf-net message carrying a single string under tag 1. The extension object keeps unknown
 * incoming fields, so they survive a read followed by a re-write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCClientStoreGetRsp")]
  public partial class SCClientStoreGetRsp : global::ProtoBuf.IExtensible
  {
    private string _value = "";
    /// <summary>
    /// The default is the empty string, so an empty value is left off the wire and a reader gets ""
    /// back from the field initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string value
    {
      get { return _value; }
      set { _value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
