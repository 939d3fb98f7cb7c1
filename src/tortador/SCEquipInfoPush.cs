/*
 * Defines a protobuf-net message that carries one repeated list of UEquip sub-messages at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipInfoPush")]
  public partial class SCEquipInfoPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each UEquip goes out under key 0x0A as a length-delimited record; an empty list makes the
    /// whole message zero bytes.
    /// </summary>
    private global::System.Collections.Generic.List<UEquip> _unequips = new global::System.Collections.Generic.List<UEquip>();
    [global::ProtoBuf.ProtoMember(1, Name=@"unequips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UEquip> unequips
    {
      get { return _unequips; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
