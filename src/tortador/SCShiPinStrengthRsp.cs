/*
 * Holds one optional embedded ShiPinInfo message under tag 1, where SCShiPinInfoRsp carries a list
 * under the same field name.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShiPinStrengthRsp")]
  public partial class SCShiPinStrengthRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default and skipped while null, so a handler must check for null before reading its
    /// members when the sender left tag 1 out.
    /// </summary>
    private ShiPinInfo _infos = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ShiPinInfo infos
    {
      get { return _infos; }
      set { _infos = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
