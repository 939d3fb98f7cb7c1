/*
 * Holds the one string, sign, that the uc_order protobuf message carries as field 1; the class
 * stores it and adds no checks.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"uc_order")]
  public partial class uc_order : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty by default, and protobuf-net leaves an empty sign out of the output, so an unset sign
    /// and an empty one read back alike.
    /// </summary>
    private string _sign = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
