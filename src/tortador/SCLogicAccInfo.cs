/*
 * Carries nineteen optional fields under tags 1 to 19 for protobuf-net to read and write: ints,
 * longs, bools, one string and one nested Possition message. A field still at its DefaultValue (0,
 * false, empty string or null) is left out of the output and reads back as that same value, so
 * zero and absence look alike to the receiver. Tags 16 to 19 need two-byte keys, while tags 1 to
 * 15 fit in one byte.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLogicAccInfo")]
  public partial class SCLogicAccInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Key 0x08 for tag 1; 0 is not written.
    /// </summary>
    private int _login_num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"login_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int login_num
    {
      get { return _login_num; }
      set { _login_num = value; }
    }

    /// <summary>
    /// Key 0x12 for tag 2, followed by the UTF-8 length and bytes; an empty name is omitted.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// A 64-bit varint with key 0x18; values above the int range are kept whole because both the
    /// field and the property are long.
    /// </summary>
    private long _uid = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    /// <summary>
    /// Key 0x20 for tag 4; 0 is the default and is skipped.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// Key 0x30 for tag 6; exp = 300 is written as 0x30 0xAC 0x02.
    /// </summary>
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    /// <summary>
    /// Key 0x38 for tag 7; a 32-bit int, so a negative value takes ten bytes as a plain varint.
    /// </summary>
    private int _sum_pay = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sum_pay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sum_pay
    {
      get { return _sum_pay; }
      set { _sum_pay = value; }
    }

    /// <summary>
    /// Key 0x40 for tag 8; false is omitted and true is written as 0x40 0x01.
    /// </summary>
    private bool _is_fall = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"is_fall", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_fall
    {
      get { return _is_fall; }
      set { _is_fall = value; }
    }

    /// <summary>
    /// Key 0x48 for tag 9; only true is written.
    /// </summary>
    private bool _super_vip = default(bool);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"super_vip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool super_vip
    {
      get { return _super_vip; }
      set { _super_vip = value; }
    }

    /// <summary>
    /// Key 0x50 for tag 10; false is the default and is not written.
    /// </summary>
    private bool _auto_join = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"auto_join", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool auto_join
    {
      get { return _auto_join; }
      set { _auto_join = value; }
    }

    /// <summary>
    /// Key 0x58 for tag 11; 0 is omitted.
    /// </summary>
    private int _day_mons_exp = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"day_mons_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int day_mons_exp
    {
      get { return _day_mons_exp; }
      set { _day_mons_exp = value; }
    }

    /// <summary>
    /// Key 0x60 for tag 12; 0 is omitted.
    /// </summary>
    private int _zid = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }

    /// <summary>
    /// Stays null when tag 13 is absent, so check for null before use; when set it is written as
    /// key 0x6A followed by the length and the nested bytes.
    /// </summary>
    private Possition _position = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Possition position
    {
      get { return _position; }
      set { _position = value; }
    }

    /// <summary>
    /// Key 0x70 for tag 14; 0 is omitted.
    /// </summary>
    private int _model = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int model
    {
      get { return _model; }
      set { _model = value; }
    }

    /// <summary>
    /// Key 0x78 for tag 15, the last tag whose key fits in one byte.
    /// </summary>
    private int _smtime = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"smtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int smtime
    {
      get { return _smtime; }
      set { _smtime = value; }
    }

    /// <summary>
    /// Tag 16 shifted by three gives 128, so the key needs two varint bytes, 0x80 0x01; timezone =
    /// 8 is written as 0x80 0x01 0x08.
    /// </summary>
    private int _timezone = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"timezone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timezone
    {
      get { return _timezone; }
      set { _timezone = value; }
    }

    /// <summary>
    /// Key bytes 0x88 0x01 for tag 17; 0 is not written.
    /// </summary>
    private int _rtime = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"rtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rtime
    {
      get { return _rtime; }
      set { _rtime = value; }
    }

    /// <summary>
    /// Key bytes 0x90 0x01 for tag 18; 0 is omitted, so absence and 0 look the same.
    /// </summary>
    private int _open_date = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }

    /// <summary>
    /// Key bytes 0x98 0x01 for tag 19; a negative value costs ten bytes.
    /// </summary>
    private int _online_times = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"online_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int online_times
    {
      get { return _online_times; }
      set { _online_times = value; }
    }

    /// <summary>
    /// protobuf-net creates this store only when asked with createIfMissing true, which keeps the
    /// bytes of unrecognised tags so they are written back out on reserialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
