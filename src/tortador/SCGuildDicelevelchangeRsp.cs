/*
 * Message with two signed integers, new_level in field 1 and new_fate in field 2, each
 * varint-encoded and omitted when equal to 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildDicelevelchangeRsp")]
  public partial class SCGuildDicelevelchangeRsp : global::ProtoBuf.IExtensible
  {
    private int _new_level = default(int);
    /// <summary>
    /// If new_level is 3 and new_fate is 0, only field 1 is written, as the bytes 0x08 0x03, and
    /// the receiver reads new_fate as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_level
    {
      get { return _new_level; }
      set { _new_level = value; }
    }

    private int _new_fate = default(int);
    /// <summary>
    /// When present, field 2 uses the key byte 0x10 on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_fate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_fate
    {
      get { return _new_fate; }
      set { _new_fate = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
