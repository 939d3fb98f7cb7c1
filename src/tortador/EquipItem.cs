/*
 * Protobuf-net message that carries the two ids of EquipId at the same tags, plus a refine list of
 * AttrAdv at tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// An equipment item the server pushes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipItem")]
  public partial class EquipItem : global::ProtoBuf.IExtensible
  {
    public EquipItem() {}

    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }

    private int _case_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }

    /// <summary>
    /// The backing field is not readonly, but the property has no setter, so callers work on the
    /// existing list. It starts empty, protobuf-net appends decoded entries to it, and an empty
    /// list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<AttrAdv> _refine = new global::System.Collections.Generic.List<AttrAdv>();
    [global::ProtoBuf.ProtoMember(3, Name=@"refine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrAdv> refine
    {
      get { return _refine; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
