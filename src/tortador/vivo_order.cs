/*
 * Stores two strings, orderNumber and accessKey, as fields 1 and 2 of the vivo_order protobuf
 * message; each starts empty and is written only when it is not empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"vivo_order")]
  public partial class vivo_order : global::ProtoBuf.IExtensible
  {
    private string _orderNumber = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderNumber
    {
      get { return _orderNumber; }
      set { _orderNumber = value; }
    }

    private string _accessKey = "";
    /// <summary>
    /// The tag 2 identifies this field on the wire, not the name, so renumbering or swapping the
    /// tags breaks bytes already exchanged with the other side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"accessKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accessKey
    {
      get { return _accessKey; }
      set { _accessKey = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
