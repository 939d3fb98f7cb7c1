/*
 * Describes one mount equipment item: its ids, slot position, experience, strength and promotion
 * values, awakening, refinement, quality, and a list of AttrAdv attribute entries. protobuf-net
 * maps the thirteen integer properties to field numbers 1 to 13 and the list to field 14. It
 * writes only integers that differ from 0 and only the list items that exist. Fields with unknown
 * numbers seen while reading are kept in the extension store and written again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// A mount equipment item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MEquip")]
  public partial class MEquip : global::ProtoBuf.IExtensible
  {
    public MEquip() {}

    /// <summary>
    /// mequip_id and equip_id are separate fields 1 and 2, and nothing in this class ties one to
    /// the other.
    /// </summary>
    private int _mequip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mequip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mequip_id
    {
      get { return _mequip_id; }
      set { _mequip_id = value; }
    }

    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }

    private int _case_id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }

    /// <summary>
    /// pos is a plain int rather than ItemPos, so values other than that enum's single member 9 are
    /// carried without any check.
    /// </summary>
    private int _pos = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }

    /// <summary>
    /// exp is a 32-bit varint. A value of 300 is written as 0xAC 0x02 after the key byte 0x28.
    /// </summary>
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    /// <summary>
    /// strength_level and promotion_lev default to 0 like every integer here, so a freshly built
    /// item has level 0 in both.
    /// </summary>
    private int _strength_level = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"strength_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int strength_level
    {
      get { return _strength_level; }
      set { _strength_level = value; }
    }

    private int _promotion_lev = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"promotion_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int promotion_lev
    {
      get { return _promotion_lev; }
      set { _promotion_lev = value; }
    }

    /// <summary>
    /// promotion_rate and promotion_radio are separate fields 8 and 9, and each must keep its
    /// number even though the names are close.
    /// </summary>
    private int _promotion_rate = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"promotion_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int promotion_rate
    {
      get { return _promotion_rate; }
      set { _promotion_rate = value; }
    }

    private int _promotion_radio = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"promotion_radio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int promotion_radio
    {
      get { return _promotion_radio; }
      set { _promotion_radio = value; }
    }

    /// <summary>
    /// awake at field 10 and mequip_awake at field 12 are distinct values, and reading one never
    /// sets the other.
    /// </summary>
    private int _awake = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"awake", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awake
    {
      get { return _awake; }
      set { _awake = value; }
    }

    private int _refine = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"refine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refine
    {
      get { return _refine; }
      set { _refine = value; }
    }

    private int _mequip_awake = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"mequip_awake", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mequip_awake
    {
      get { return _mequip_awake; }
      set { _mequip_awake = value; }
    }

    private int _mequip_quality = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"mequip_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mequip_quality
    {
      get { return _mequip_quality; }
      set { _mequip_quality = value; }
    }

    /// <summary>
    /// The field is not readonly, but with no setter the list object stays the one created here.
    /// protobuf-net adds each AttrAdv it reads to this list under key byte 0x72, which is (14
    /// &lt;&lt; 3) | 2.
    /// </summary>
    private global::System.Collections.Generic.List<AttrAdv> _attrs = new global::System.Collections.Generic.List<AttrAdv>();
    [global::ProtoBuf.ProtoMember(14, Name=@"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrAdv> attrs
    {
      get { return _attrs; }
    }

    /// <summary>
    /// GetExtensionObject creates this store lazily when createIfMissing is true; otherwise it
    /// stays null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
