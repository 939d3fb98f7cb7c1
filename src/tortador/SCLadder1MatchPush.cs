/*
 * Carries thirteen optional fields under tags 1 to 13 for protobuf-net to read and write: two
 * nested messages, three strings, one bool, five ints and two longs. Any field still at its
 * DefaultValue is left out of the output. Because every tag is 15 or lower, each key fits in a
 * single byte.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLadder1MatchPush")]
  public partial class SCLadder1MatchPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null when tag 1 is absent; when present it is written as key 0x0A followed by the
    /// length and the bytes of the nested Opponent.
    /// </summary>
    private Opponent _basicInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Opponent basicInfo
    {
      get { return _basicInfo; }
      set { _basicInfo = value; }
    }

    /// <summary>
    /// Key 0x12 for tag 2; stays null if the input lacks it, so check for null before use.
    /// </summary>
    private DetailInfo _detailInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DetailInfo detailInfo
    {
      get { return _detailInfo; }
      set { _detailInfo = value; }
    }

    /// <summary>
    /// An empty string is the default and is not written; tag 3 uses key 0x1A.
    /// </summary>
    private string _ip = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ip
    {
      get { return _ip; }
      set { _ip = value; }
    }

    /// <summary>
    /// Tag 4 gives key 0x20; a value such as 8080 needs two varint bytes, written as 0x20 0x90
    /// 0x3F.
    /// </summary>
    private int _port = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int port
    {
      get { return _port; }
      set { _port = value; }
    }

    /// <summary>
    /// Empty is the default and is skipped; a non-empty value is written with key 0x2A.
    /// </summary>
    private string _mapfile = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mapfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mapfile
    {
      get { return _mapfile; }
      set { _mapfile = value; }
    }

    /// <summary>
    /// false matches DefaultValue and is omitted; true is written as 0x30 0x01.
    /// </summary>
    private bool _flag = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool flag
    {
      get { return _flag; }
      set { _flag = value; }
    }

    /// <summary>
    /// Key 0x3A for tag 7; an empty value is not written.
    /// </summary>
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zname
    {
      get { return _zname; }
      set { _zname = value; }
    }

    /// <summary>
    /// Key 0x40 for tag 8; 0 is omitted.
    /// </summary>
    private int _zid = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }

    /// <summary>
    /// Key 0x48 for tag 9; a negative value costs ten bytes as a plain varint.
    /// </summary>
    private int _history_level = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"history_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int history_level
    {
      get { return _history_level; }
      set { _history_level = value; }
    }

    /// <summary>
    /// Key 0x50 for tag 10; elo = 1000 is written as 0x50 0xE8 0x07.
    /// </summary>
    private int _elo = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"elo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int elo
    {
      get { return _elo; }
      set { _elo = value; }
    }

    /// <summary>
    /// Key 0x58 for tag 11; 0 is not written, so an absent value and 0 read the same.
    /// </summary>
    private int _direction = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int direction
    {
      get { return _direction; }
      set { _direction = value; }
    }

    /// <summary>
    /// Key 0x60 for tag 12; written as a plain varint.
    /// </summary>
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    /// <summary>
    /// A 64-bit field with key 0x68 for tag 13; 0 is omitted as the default.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
