/*
 * Message carrying twenty optional fields, tags 1 through 20, that mix 32-bit and 64-bit signed
 * integers with three strings: name, leader_name and notice. Every field defaults to zero or the
 * empty string, and protobuf-net omits any field equal to its default, so a receiver cannot tell
 * an unset field from one set to 0 or "". Fields are matched by tag number, not declaration order,
 * so renaming a property leaves the wire format unchanged, but changing a tag number breaks
 * compatibility with existing senders.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildInfoRsp")]
  public partial class SCGuildInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private string _name = "";
    /// <summary>
    /// name is written as a UTF-8 length-delimited string; "" is the default and is omitted, and a
    /// missing field decodes as "" rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private long _exp = default(long);
    /// <summary>
    /// exp is a 64-bit long, while week_exp in field 20 is a 32-bit int, so a week_exp above
    /// 2,147,483,647 cannot be held.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private string _leader_name = "";
    /// <summary>
    /// leader_name is stored apart from leader, leader_avatar and leader_level, and nothing here
    /// keeps those values consistent with each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string leader_name
    {
      get { return _leader_name; }
      set { _leader_name = value; }
    }

    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    private int _member_num = default(int);
    /// <summary>
    /// member_num is a plain count with no bound checked here; a negative value still serializes,
    /// at a cost of ten bytes as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int member_num
    {
      get { return _member_num; }
      set { _member_num = value; }
    }

    private string _notice = "";
    /// <summary>
    /// protobuf-net prefixes notice with its byte length as a varint, so a 200-byte UTF-8 notice
    /// needs a two-byte length prefix because 200 exceeds 127.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }

    private long _leader = default(long);
    /// <summary>
    /// leader is a long like exp and territoryId, so values above the int range fit here but would
    /// not fit the int id in field 11.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long leader
    {
      get { return _leader; }
      set { _leader = value; }
    }

    private int _leader_avatar = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"leader_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leader_avatar
    {
      get { return _leader_avatar; }
      set { _leader_avatar = value; }
    }

    private int _leader_level = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"leader_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leader_level
    {
      get { return _leader_level; }
      set { _leader_level = value; }
    }

    private int _id = default(int);
    /// <summary>
    /// Tags 1 to 15 need one key byte on the wire, so id at tag 11 costs one byte of key, while
    /// fields 16 to 20 need two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _newer_fight = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"newer_fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newer_fight
    {
      get { return _newer_fight; }
      set { _newer_fight = value; }
    }

    private int _audit = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"audit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int audit
    {
      get { return _audit; }
      set { _audit = value; }
    }

    private long _recruit_time = default(long);
    /// <summary>
    /// recruit_time is a long, but collection_open_real_time in field 18 is an int, so the two time
    /// values do not share a range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"recruit_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long recruit_time
    {
      get { return _recruit_time; }
      set { _recruit_time = value; }
    }

    private long _territoryId = default(long);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"territoryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long territoryId
    {
      get { return _territoryId; }
      set { _territoryId = value; }
    }

    private int _donate_times = default(int);
    /// <summary>
    /// donate_times at tag 16 is the first field whose key takes two bytes: (16 &lt;&lt; 3) | 0 =
    /// 128, which encodes as 0x80 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"donate_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int donate_times
    {
      get { return _donate_times; }
      set { _donate_times = value; }
    }

    private int _collect_time_id = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"collect_time_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int collect_time_id
    {
      get { return _collect_time_id; }
      set { _collect_time_id = value; }
    }

    private int _collection_open_real_time = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"collection_open_real_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int collection_open_real_time
    {
      get { return _collection_open_real_time; }
      set { _collection_open_real_time = value; }
    }

    private int _today_collected = default(int);
    /// <summary>
    /// today_collected, like every int field here, reads back as 0 when absent, and a caller cannot
    /// tell that apart from a sent 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"today_collected", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_collected
    {
      get { return _today_collected; }
      set { _today_collected = value; }
    }

    private int _week_exp = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"week_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int week_exp
    {
      get { return _week_exp; }
      set { _week_exp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown tags beyond 20 are kept here and written out again when this message is serialized.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
