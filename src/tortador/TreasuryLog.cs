/*
 * Protobuf message for one treasury log entry, holding two int fields, source and treasury, under
 * ProtoMember numbers 1 and 2. Both are varints, and each is omitted from the output when it is 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One entry of the guild treasury log.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasuryLog")]
  public partial class TreasuryLog : global::ProtoBuf.IExtensible
  {
    public TreasuryLog() {}

    /// <summary>
    /// TwosComplement varint. Small non-negative values are short (300 takes two bytes), but any
    /// negative value takes ten bytes, because it is sign-extended to 64 bits.
    /// </summary>
    private int _source = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int source
    {
      get { return _source; }
      set { _source = value; }
    }

    private int _treasury = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"treasury", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int treasury
    {
      get { return _treasury; }
      set { _treasury = value; }
    }

    /// <summary>
    /// Holds unknown fields so a round trip keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
