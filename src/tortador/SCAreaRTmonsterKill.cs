/*
 * Protobuf-net message with one optional 64-bit field, be_kill, at field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAreaRTmonsterKill")]
  public partial class SCAreaRTmonsterKill : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A varint-encoded long with a DefaultValue of 0. A value of 0 is omitted, so a reader cannot
    /// tell 0 from an absent field.
    /// </summary>
    private long _be_kill = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"be_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long be_kill
    {
      get { return _be_kill; }
      set { _be_kill = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
