/*
 * Protobuf-net message that keys an equipment item by two ints. EquipRefineInfo embeds it as its
 * equip field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Identifies an equipment item: its table id and its case (instance) id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipId")]
  public partial class EquipId : global::ProtoBuf.IExtensible
  {
    public EquipId() {}

    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }

    /// <summary>
    /// case_id shares tag 2, and equip_id shares tag 1, with the same fields in EquipItem. Bytes
    /// written from an EquipItem and read into an EquipId keep both ids and send the refine list
    /// (tag 3) into the extension object.
    /// </summary>
    private int _case_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
