/*
 * A protobuf-net message with a single optional int at field 1; the value is written only when
 * nonzero, so a receiver that finds no field 1 sees 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleRelive")]
  public partial class SCBattleRelive : global::ProtoBuf.IExtensible
  {
    private int _total_relive_times = default(int);
    /// <summary>
    /// As a TwosComplement varint, 3 encodes as 0x08 0x03, while a negative count would take ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total_relive_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_relive_times
    {
      get { return _total_relive_times; }
      set { _total_relive_times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
