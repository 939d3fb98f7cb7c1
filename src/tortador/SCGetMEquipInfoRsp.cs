/*
 * Message wrapping one nested MEquip object as field 1, which protobuf-net serializes as a
 * length-delimited sub-message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetMEquipInfoRsp")]
  public partial class SCGetMEquipInfoRsp : global::ProtoBuf.IExtensible
  {
    private MEquip _mequip_info = null;
    /// <summary>
    /// Null is the declared default, so a null value is not written, and a message without field 1
    /// leaves mequip_info null; callers should check before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mequip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MEquip mequip_info
    {
      get { return _mequip_info; }
      set { _mequip_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
