/*
 * Describes one record as ten optional fields of a protobuf-net message: two longs, five ints, two
 * strings and a bool. Each field has a private backing value and a plain property. Values equal to
 * their defaults (zero, false or an empty string) are left out when serialized, so a record with
 * only rid set costs just the rid bytes plus its tag. Fields absent from the stream keep their
 * defaults on read, and fields with unknown numbers go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Basic info of a snatch opponent (a player or a robot).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnatchRecord")]
  public partial class SnatchRecord : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Public parameterless constructor, used wherever instances are created, including by the
    /// serializer when reading.
    /// </summary>
    public SnatchRecord() {}

    /// <summary>
    /// 64-bit, like gid, so identifiers above int range survive; encoded under tag 0x08.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// A separate int value from rid at field 2; no code here links the two.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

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

    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }

    /// <summary>
    /// Long like rid; paired with gname at field 9, though nothing here keeps the two consistent.
    /// </summary>
    private long _gid = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long gid
    {
      get { return _gid; }
      set { _gid = value; }
    }

    /// <summary>
    /// Written as UTF-8 with a length prefix under tag 0x4A (field 9, wire type 2).
    /// </summary>
    private string _gname = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gname
    {
      get { return _gname; }
      set { _gname = value; }
    }

    /// <summary>
    /// Only true is written, as tag 0x50 then 0x01; false is the default and omitted.
    /// </summary>
    private bool _isRevenge = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isRevenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isRevenge
    {
      get { return _isRevenge; }
      set { _isRevenge = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
