/*
 * Collects ten optional fields of a protobuf-net message: five ints, a long, a single world_rank,
 * a repeated world_rank list, a repeated int list and a nested statue_info. Every scalar is
 * skipped when equal to its default and every nested message while null. The two lists have no
 * setters and are appended to when the message is read. The class does no cross-field checks, so
 * nothing ties cur_boss_hp to max_hp or start_time to end_time.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWorldBossInfoRsp")]
  public partial class SCWorldBossInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _start_time = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }

    private int _end_time = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }

    private int _left_fuhuo = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_fuhuo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_fuhuo
    {
      get { return _left_fuhuo; }
      set { _left_fuhuo = value; }
    }

    private int _boss_lv = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"boss_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_lv
    {
      get { return _boss_lv; }
      set { _boss_lv = value; }
    }

    /// <summary>
    /// Null until assigned or read; omitted from the output while null.
    /// </summary>
    private world_rank _my_rank = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public world_rank my_rank
    {
      get { return _my_rank; }
      set { _my_rank = value; }
    }

    /// <summary>
    /// Appended to during deserialization; if a stream is merged into an existing instance, new
    /// ranks follow the ones already present.
    /// </summary>
    private global::System.Collections.Generic.List<world_rank> _ranks = new global::System.Collections.Generic.List<world_rank>();
    [global::ProtoBuf.ProtoMember(6, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<world_rank> ranks
    {
      get { return _ranks; }
    }

    /// <summary>
    /// Repeated int32 without packing: each element gets its own 0x38 tag (field 7, wire type 0),
    /// so three values below 128 cost six bytes.
    /// </summary>
    private global::System.Collections.Generic.List<int> _hp_skill = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"hp_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> hp_skill
    {
      get { return _hp_skill; }
    }

    /// <summary>
    /// Stored as a long while max_hp is an int, so this field can hold values above 2,147,483,647
    /// that max_hp cannot.
    /// </summary>
    private long _cur_boss_hp = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cur_boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cur_boss_hp
    {
      get { return _cur_boss_hp; }
      set { _cur_boss_hp = value; }
    }

    private int _max_hp = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }

    /// <summary>
    /// Same nested type as in the end response; while null the field is not sent.
    /// </summary>
    private statue_info _infos = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public statue_info infos
    {
      get { return _infos; }
      set { _infos = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
