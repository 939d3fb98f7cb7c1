/*
 * Reports a winner as a 64-bit field 1 and a reason as a 32-bit field 2 in a protobuf-net message;
 * both default to zero, and unknown fields are kept.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeResult")]
  public partial class SCChanllengeResult : global::ProtoBuf.IExtensible
  {
    private long _winner = default(long);
    /// <summary>
    /// A winner of zero is never written, so a reader cannot tell an explicit zero from a missing
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"winner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long winner
    {
      get { return _winner; }
      set { _winner = value; }
    }

    private int _reason = default(int);
    /// <summary>
    /// A negative reason costs ten bytes on the wire under this plain varint format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reason
    {
      get { return _reason; }
      set { _reason = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
