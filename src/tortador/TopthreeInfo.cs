/*
 * Defines a protobuf-net message of eighteen optional fields at tags 1 to 18: fifteen ints, two
 * strings and one bool. Integers are varint-encoded and the bool is written as a single varint
 * byte. A field equal to its declared default (zero, false or the empty string) is skipped on
 * write, so a reader gets those defaults back for anything not sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One of the top three players of a ranking, shown as a statue in the main city; type is the ranking it comes from.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TopthreeInfo")]
  public partial class TopthreeInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create an instance before filling its
    /// fields during a read.
    /// </summary>
    public TopthreeInfo() {}

    /// <summary>
    /// The key byte is 0x08. A rank of 1 is written as 0x08 0x01, and a rank of 0 is not written at
    /// all.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    /// <summary>
    /// Varint-encoded: values below 128 take one byte after the key, and values below 16384 take
    /// two.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// An empty name is not written. A non-empty one is sent as UTF-8 bytes after a length prefix,
    /// under the key byte 0x1A.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }

    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    private int _weapon = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weapon
    {
      get { return _weapon; }
      set { _weapon = value; }
    }

    private int _wingadv = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"wingadv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wingadv
    {
      get { return _wingadv; }
      set { _wingadv = value; }
    }

    private int _winglev = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"winglev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int winglev
    {
      get { return _winglev; }
      set { _winglev = value; }
    }

    /// <summary>
    /// A bool with DataFormat.Default is written as varint 1 under the key byte 0x50, which is (10
    /// &lt;&lt; 3) | 0. False equals the default and is omitted.
    /// </summary>
    private bool _wing_hide = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool wing_hide
    {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }

    /// <summary>
    /// An int, not a bool like wing_hide, so any integer may be carried. Only zero is skipped.
    /// </summary>
    private int _wing_use = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"wing_use", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_use
    {
      get { return _wing_use; }
      set { _wing_use = value; }
    }

    private int _avatar_pos = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"avatar_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar_pos
    {
      get { return _avatar_pos; }
      set { _avatar_pos = value; }
    }

    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }

    /// <summary>
    /// Starts as the empty string, so an unset guild name sends no tag 14 and reads back as empty,
    /// not null.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }

    private int _fuwen_suit = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"fuwen_suit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fuwen_suit
    {
      get { return _fuwen_suit; }
      set { _fuwen_suit = value; }
    }

    /// <summary>
    /// Tag 16 is the first tag in this message whose key needs two bytes: (16 &lt;&lt; 3) | 0 = 128
    /// is written as 0x80 0x01.
    /// </summary>
    private int _title = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int title
    {
      get { return _title; }
      set { _title = value; }
    }

    /// <summary>
    /// Held as an int rather than a bool. Only zero is omitted, so any other value is sent under
    /// the two-byte key 0x88 0x01.
    /// </summary>
    private int _title_hide = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"title_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int title_hide
    {
      get { return _title_hide; }
      set { _title_hide = value; }
    }

    /// <summary>
    /// The key is (18 &lt;&lt; 3) | 0 = 144, written as 0x90 0x01. A type of 0 is not sent, so a
    /// reader cannot tell it from an absent field.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Stores unknown fields from a read so that a later write reproduces them. It is created only
    /// when protobuf-net calls with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
