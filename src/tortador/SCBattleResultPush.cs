/*
 * Describes a protobuf-net message with three optional scalars and one repeated nested-message
 * field. The scalars at fields 1, 2 and 4 are skipped while zero. The members list at field 3 is
 * written as one length-delimited entry per element, in list order, and read back by appending to
 * the list the constructor created. Field numbers, not declaration order, decide how incoming data
 * is matched to properties.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleResultPush")]
  public partial class SCBattleResultPush : global::ProtoBuf.IExtensible
  {
    private long _mvp = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mvp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long mvp
    {
      get { return _mvp; }
      set { _mvp = value; }
    }

    private int _winner = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"winner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int winner
    {
      get { return _winner; }
      set { _winner = value; }
    }

    private global::System.Collections.Generic.List<BattleResultMember> _members = new global::System.Collections.Generic.List<BattleResultMember>();
    /// <summary>
    /// Each element is written as tag 0x1A, a length varint, then that element's encoded bytes; an
    /// empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleResultMember> members
    {
      get { return _members; }
    }

    private int _battle_fight_time = default(int);
    /// <summary>
    /// The tag byte for field 4 is 0x20, so a value of 90 becomes 0x20 0x5A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battle_fight_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_fight_time
    {
      get { return _battle_fight_time; }
      set { _battle_fight_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
