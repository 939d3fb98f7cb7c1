/*
 * A protocol buffer message of thirteen optional fields at tags 1 to 13: ten ints, two strings and
 * one bool. Every field declares a DefaultValue equal to its initial value, so values at their
 * defaults are omitted and an untouched instance writes no fields. The two strings start as empty
 * text rather than null, which changes what callers see for an absent field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Looks of a player shown as a statue (world boss and arena statues).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"statue_info")]
  public partial class statue_info : global::ProtoBuf.IExtensible
  {
    public statue_info() {}

    /// <summary>
    /// rid is a plain varint: 0 is omitted, ids up to 127 take one byte after the key, and negative
    /// ids take ten.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// The empty-string initializer and DefaultValue("") agree, so an empty name is not written.
    /// Because the constructor runs on reading, a message without tag 2 yields "" rather than null,
    /// though the setter still accepts null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _lev = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }

    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }

    private int _avatar = default(int);
    /// <summary>
    /// avatar and avatar_pos are separate varint fields at tags 5 and 6, each written only when
    /// non-zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    private int _avatar_pos = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"avatar_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar_pos
    {
      get { return _avatar_pos; }
      set { _avatar_pos = value; }
    }

    private int _weapon = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weapon
    {
      get { return _weapon; }
      set { _weapon = value; }
    }

    private int _wing_adv = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_adv
    {
      get { return _wing_adv; }
      set { _wing_adv = value; }
    }

    private int _wing_lev = default(int);
    /// <summary>
    /// wing_lev and wing_adv at tag 8 are two independent ints. Nothing here constrains one by the
    /// other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_lev
    {
      get { return _wing_lev; }
      set { _wing_lev = value; }
    }

    private bool _wing_hide = default(bool);
    /// <summary>
    /// wing_hide is a bool, so only true is written, as key 80 and value 1, since (10 &lt;&lt; 3) |
    /// 0 = 80.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool wing_hide
    {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }

    private string _guildname = "";
    /// <summary>
    /// guildname behaves like name: empty by default, omitted when empty, and read back as "" when
    /// absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildname
    {
      get { return _guildname; }
      set { _guildname = value; }
    }

    private int _title = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int title
    {
      get { return _title; }
      set { _title = value; }
    }

    private int _title_hide = default(int);
    /// <summary>
    /// title_hide is an int rather than a bool like wing_hide, so any integer round-trips. A value
    /// of 1 is written as key 104, from (13 &lt;&lt; 3) | 0, followed by one value byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"title_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int title_hide
    {
      get { return _title_hide; }
      set { _title_hide = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
