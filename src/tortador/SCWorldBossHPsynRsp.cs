/*
 * Carries one optional long, left_hp, as a protobuf-net message with extension storage for unknown
 * fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWorldBossHPsynRsp")]
  public partial class SCWorldBossHPsynRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A 64-bit value encoded as a varint of up to ten bytes; 0 is the default and is omitted, so a
    /// zero reads the same as an absent field.
    /// </summary>
    private long _left_hp = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long left_hp
    {
      get { return _left_hp; }
      set { _left_hp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
