/*
 * Describes a protobuf-net message with three repeated fields under tags 1, 2 and 3: a list of
 * MEquip, a list of UnMEquiped and a list of Item. Each list is built with the object and read
 * through a getter only.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMEquipGetPush")]
  public partial class SCMEquipGetPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net adds decoded elements to this existing list, so merging a message into an
    /// instance that already holds items appends to them rather than replacing them.
    /// </summary>
    private global::System.Collections.Generic.List<MEquip> _mequips = new global::System.Collections.Generic.List<MEquip>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mequips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MEquip> mequips
    {
      get { return _mequips; }
    }

    private global::System.Collections.Generic.List<UnMEquiped> _unmequips = new global::System.Collections.Generic.List<UnMEquiped>();
    [global::ProtoBuf.ProtoMember(2, Name=@"unmequips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnMEquiped> unmequips
    {
      get { return _unmequips; }
    }

    private global::System.Collections.Generic.List<Item> _items = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> items
    {
      get { return _items; }
    }

    /// <summary>
    /// Keeps fields with unknown tags; the library creates it on demand when createIfMissing is
    /// true, and otherwise it can stay null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
