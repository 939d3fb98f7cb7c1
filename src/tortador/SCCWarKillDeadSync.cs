/*
 * Encodes a protobuf-net message with two optional int counters at fields 1 and 2, each dropped
 * from the output while zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCWarKillDeadSync")]
  public partial class SCCWarKillDeadSync : global::ProtoBuf.IExtensible
  {
    private int _kill_num = default(int);
    /// <summary>
    /// Counts of 12 and 0 encode as just 0x08 0x0C, since the zero at field 2 is omitted; the
    /// reader then leaves dead_num at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int kill_num
    {
      get { return _kill_num; }
      set { _kill_num = value; }
    }

    private int _dead_num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dead_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dead_num
    {
      get { return _dead_num; }
      set { _dead_num = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
