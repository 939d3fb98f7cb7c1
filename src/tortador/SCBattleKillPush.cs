/*
 * Holds one protobuf-net message made of two repeated fields and three optional integer scalars,
 * each tied to a fixed field number that both ends must agree on to decode it. Scalars equal to
 * zero are left off the wire and read back as zero, so a sent zero and an absent field look the
 * same. Lists are created with the object and exposed only through getters, so they are never null
 * and a reader fills them by appending.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleKillPush")]
  public partial class SCBattleKillPush : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<ChanllengeObjectScore> _new_scores = new global::System.Collections.Generic.List<ChanllengeObjectScore>();
    [global::ProtoBuf.ProtoMember(1, Name=@"new_scores", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChanllengeObjectScore> new_scores
    {
      get { return _new_scores; }
    }

    private long _killer = default(long);
    /// <summary>
    /// Field 2 travels as a varint, so a value of 300 goes out as 0x10 0xAC 0x02, while any
    /// negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long killer
    {
      get { return _killer; }
      set { _killer = value; }
    }

    private int _add_credit = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"add_credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int add_credit
    {
      get { return _add_credit; }
      set { _add_credit = value; }
    }

    private global::System.Collections.Generic.List<long> _assister = new global::System.Collections.Generic.List<long>();
    /// <summary>
    /// Not packed, so each entry carries its own tag: [5, 7] encodes as 0x20 0x05 0x20 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"assister", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> assister
    {
      get { return _assister; }
    }

    private long _be_kill = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"be_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
