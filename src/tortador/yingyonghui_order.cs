/*
 * Stores the one string, orderID, carried as field 1 of the yingyonghui_order protobuf message;
 * the class only holds it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yingyonghui_order")]
  public partial class yingyonghui_order : global::ProtoBuf.IExtensible
  {
    private string _orderID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderID
    {
      get { return _orderID; }
      set { _orderID = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Returns the store for fields of unknown tag, creating it only when createIfMissing is true,
    /// so such fields survive a read and rewrite.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
