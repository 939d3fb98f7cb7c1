/*
 * Groups four optional int fields, numbered 1 to 4, into a protobuf-net message with plain
 * accessors. Each is varint-encoded and skipped when zero, so a message with every field at zero
 * serializes to nothing beyond any stored extension data.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPworldServerInfo")]
  public partial class SCTeamPworldServerInfo : global::ProtoBuf.IExtensible
  {
    private int _pass = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pass
    {
      get { return _pass; }
      set { _pass = value; }
    }

    private int _batch = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"batch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int batch
    {
      get { return _batch; }
      set { _batch = value; }
    }

    /// <summary>
    /// Stored as a 32-bit signed int with no unit attached here; whatever the sender writes is
    /// returned unchanged.
    /// </summary>
    private int _start_time = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }

    /// <summary>
    /// Varint size grows with magnitude: 100 fits in one byte after the 0x20 tag (field 4, wire
    /// type 0), while 300 needs two.
    /// </summary>
    private int _progress = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
