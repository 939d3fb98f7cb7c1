/*
 * Defines a protobuf-net message with two optional ints at tags 1 and 2, followed by five repeated
 * fields: three lists of sub-messages (Equip, OriginEquip, UEquip) and two lists of ints. Every
 * list is created with the object and exposed by reference without a setter, so deserialization
 * and callers add to the same instances and none is ever null. Merging a second payload into an
 * existing instance appends to every list and overwrites the two ints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipInfoRsp")]
  public partial class SCEquipInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _strength_quality = default(int);
    /// <summary>
    /// Omitted when 0, so a receiver reading an empty payload gets 0 here and in the next field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"strength_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int strength_quality
    {
      get { return _strength_quality; }
      set { _strength_quality = value; }
    }

    private int _sell_quality = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sell_quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sell_quality
    {
      get { return _sell_quality; }
      set { _sell_quality = value; }
    }

    /// <summary>
    /// Each Equip is length-delimited under key 0x1A, and list order on the wire is kept on read.
    /// </summary>
    private global::System.Collections.Generic.List<Equip> _equips = new global::System.Collections.Generic.List<Equip>();
    [global::ProtoBuf.ProtoMember(3, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Equip> equips
    {
      get { return _equips; }
    }

    /// <summary>
    /// Tag 4 sub-message list with key byte 0x22 per element.
    /// </summary>
    private global::System.Collections.Generic.List<OriginEquip> _o_equips = new global::System.Collections.Generic.List<OriginEquip>();
    [global::ProtoBuf.ProtoMember(4, Name=@"o_equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OriginEquip> o_equips
    {
      get { return _o_equips; }
    }

    /// <summary>
    /// Same UEquip element type as the tag 1 list in SCEquipInfoPush, but carried at tag 5 here.
    /// </summary>
    private global::System.Collections.Generic.List<UEquip> _unequips = new global::System.Collections.Generic.List<UEquip>();
    [global::ProtoBuf.ProtoMember(5, Name=@"unequips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UEquip> unequips
    {
      get { return _unequips; }
    }

    /// <summary>
    /// Int list, not packed: [1, 2] encodes as 30 01 30 02, one key per element.
    /// </summary>
    private global::System.Collections.Generic.List<int> _active_weapon = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"active_weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> active_weapon
    {
      get { return _active_weapon; }
    }

    /// <summary>
    /// Tag 7 with key byte 0x38; each negative entry takes ten payload bytes.
    /// </summary>
    private global::System.Collections.Generic.List<int> _swaps = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"swaps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> swaps
    {
      get { return _swaps; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
