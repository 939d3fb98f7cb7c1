/*
 * Defines a protobuf-net message with one optional int at tag 1 and an extension store for any
 * tags it does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipAdvanceRsp")]
  public partial class SCEquipAdvanceRsp : global::ProtoBuf.IExtensible
  {
    private int _equip_id = default(int);
    /// <summary>
    /// Written as a varint under key 0x08 only when nonzero; a negative id takes ten payload bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
