/*
 * Protobuf-net message with one optional int, make_times, under tag 1. SCCountryWorkshopComposeRsp
 * carries the same field under tag 2 alongside a UEquip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryWorkshopRsp")]
  public partial class SCCountryWorkshopRsp : global::ProtoBuf.IExtensible
  {
    private int _make_times = default(int);
    /// <summary>
    /// Zero is omitted from the encoding and reads back as zero from the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"make_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
