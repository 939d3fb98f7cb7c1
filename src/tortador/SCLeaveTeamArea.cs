/*
 * Carries an int tid, a 64-bit new_leader and a repeated list of 64-bit rid values under tags 1 to
 * 3 for protobuf-net to read and write. Scalar fields at their default of 0 are omitted, and the
 * list writes one entry per element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLeaveTeamArea")]
  public partial class SCLeaveTeamArea : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// 0 matches DefaultValue and is skipped; tid = 4 is written as 0x08 0x04.
    /// </summary>
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    /// <summary>
    /// Key 0x10 for tag 2; as a long, a value of 0 is left out, so receivers cannot tell a missing
    /// value from 0.
    /// </summary>
    private long _new_leader = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long new_leader
    {
      get { return _new_leader; }
      set { _new_leader = value; }
    }

    /// <summary>
    /// There is no setter, so deserializing appends to this list; with no IsPacked, the values [5,
    /// 6] are written as 0x18 0x05 0x18 0x06.
    /// </summary>
    private global::System.Collections.Generic.List<long> _rid = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> rid
    {
      get { return _rid; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
