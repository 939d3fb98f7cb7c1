/*
 * Stores the one string, orderid, carried as field 1 of the youku_order protobuf message, with no
 * logic beyond holding it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"youku_order")]
  public partial class youku_order : global::ProtoBuf.IExtensible
  {
    private string _orderid = "";
    /// <summary>
    /// Only tag 1 identifies the field on the wire; the Name here and the property name can change
    /// without breaking stored bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
