/*
 * Stores the one string, order, carried as field 1 of the xingqu_order protobuf message, with no
 * logic beyond holding it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"xingqu_order")]
  public partial class xingqu_order : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts empty, and an empty order is not written, so a reader sees the same empty string
    /// whether or not it was set.
    /// </summary>
    private string _order = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string order
    {
      get { return _order; }
      set { _order = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
