/*
 * Protobuf-net message with a nested UEquip under tag 1 and an int make_times under tag 2. It is
 * the same int that SCCountryWorkshopRsp sends under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryWorkshopComposeRsp")]
  public partial class SCCountryWorkshopComposeRsp : global::ProtoBuf.IExtensible
  {
    private UEquip _equip_info = null;
    /// <summary>
    /// equip_info stays null when tag 1 is absent, and a non-null value is written as a
    /// length-prefixed sub-message, so readers must null-check it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public UEquip equip_info
    {
      get { return _equip_info; }
      set { _equip_info = value; }
    }

    private int _make_times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"make_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int make_times
    {
      get { return _make_times; }
      set { _make_times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
