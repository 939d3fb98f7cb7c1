/*
 * Protobuf message for one piece of equipment: two ids, a repeated refine list of AttrAdv
 * messages, and int values for strength level, exp, awake and promotion. protobuf-net reads and
 * writes members 1 to 8 in field-number order. The int fields are varints and are skipped when 0.
 * The list is written only as the elements it holds.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UEquip")]
  public partial class UEquip : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Fields 1 and 2 are plain ints. Nothing here checks that they refer to anything.
    /// </summary>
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
    /// Field 3 is repeated. The list is created with the object and has no setter, so it is never
    /// null and callers fill it with Add. protobuf-net appends the decoded AttrAdv items to it, so
    /// merging into an instance that already holds items adds to them rather than replacing them.
    /// An empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<AttrAdv> _refine = new global::System.Collections.Generic.List<AttrAdv>();
    [global::ProtoBuf.ProtoMember(3, Name=@"refine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrAdv> refine
    {
      get { return _refine; }
    }

    /// <summary>
    /// Fields 4 to 8 are independent ints. The contract keeps no relation between level, exp or
    /// promotion values, and a negative value would cost ten bytes on the wire.
    /// </summary>
    private int _strength_level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"strength_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int strength_level
    {
      get { return _strength_level; }
      set { _strength_level = value; }
    }

    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private int _awake = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"awake", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awake
    {
      get { return _awake; }
      set { _awake = value; }
    }

    private int _promotion_lev = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"promotion_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int promotion_lev
    {
      get { return _promotion_lev; }
      set { _promotion_lev = value; }
    }

    private int _promotion_radio = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"promotion_radio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int promotion_radio
    {
      get { return _promotion_radio; }
      set { _promotion_radio = value; }
    }

    /// <summary>
    /// Store for unrecognized fields, created lazily by protobuf-net.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
