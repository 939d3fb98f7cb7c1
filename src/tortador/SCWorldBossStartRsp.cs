/*
 * Carries a repeated int list plus four optional scalars in a protobuf-net message, using member
 * names also found in the info response but different field numbers. Because field numbers, not
 * names, drive the wire format, a payload of one class does not decode correctly as the other even
 * where the members match.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWorldBossStartRsp")]
  public partial class SCWorldBossStartRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field 1 here, so each element is written under tag 0x08; an empty list contributes no bytes.
    /// </summary>
    private global::System.Collections.Generic.List<int> _hp_skill = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"hp_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> hp_skill
    {
      get { return _hp_skill; }
    }

    private int _boss_lv = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_lv
    {
      get { return _boss_lv; }
      set { _boss_lv = value; }
    }

    /// <summary>
    /// 64-bit, so a value such as 5,000,000,000 exceeds int range and still round-trips.
    /// </summary>
    private long _cur_boss_hp = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cur_boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cur_boss_hp
    {
      get { return _cur_boss_hp; }
      set { _cur_boss_hp = value; }
    }

    /// <summary>
    /// Stored as a 32-bit int; 0 is omitted like every other default, so a reader cannot tell it
    /// from an unset time.
    /// </summary>
    private int _start_time = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }

    private int _end_time = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
