/*
 * Defines a protobuf-net message with two repeated sub-message lists: UEquip at tag 1 and BagItem
 * at tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipResolveRsp")]
  public partial class SCEquipResolveRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Getter-only and created with the object; each UEquip is written length-delimited under key
    /// 0x0A.
    /// </summary>
    private global::System.Collections.Generic.List<UEquip> _equips = new global::System.Collections.Generic.List<UEquip>();
    [global::ProtoBuf.ProtoMember(1, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UEquip> equips
    {
      get { return _equips; }
    }

    /// <summary>
    /// Each BagItem is written under key 0x12; the order on the wire is kept on read.
    /// </summary>
    private global::System.Collections.Generic.List<BagItem> _items = new global::System.Collections.Generic.List<BagItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BagItem> items
    {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
