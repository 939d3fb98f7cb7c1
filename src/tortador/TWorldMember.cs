/*
 * Defines a protobuf-net message with one 64-bit and four 32-bit optional integer fields at tags 1
 * to 5, all varint-encoded. A field equal to zero is skipped on write and reads back as zero. A
 * reader therefore cannot tell an explicit zero from a missing value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One member of a team tower (T-world) room.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TWorldMember")]
  public partial class TWorldMember : global::ProtoBuf.IExtensible
  {
    public TWorldMember() {}

    /// <summary>
    /// A long in TwosComplement format uses the same varint wire type as the int fields. Values
    /// across the full 64-bit range fit here with no change of encoding.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    private int _kills = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"kills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int kills
    {
      get { return _kills; }
      set { _kills = value; }
    }

    /// <summary>
    /// Stored as an int rather than a bool, so any integer can be carried. Only zero is left off
    /// the wire.
    /// </summary>
    private int _quited = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"quited", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int quited
    {
      get { return _quited; }
      set { _quited = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
