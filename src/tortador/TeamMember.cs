/*
 * Defines a protobuf-net message of fifteen optional fields at tags 1 to 15: one long, ten ints,
 * three floats and one string. The integers use varint encoding and the three floats use fixed
 * four-byte encoding. A field equal to its declared default is left out on write, so a reader
 * cannot tell an explicit zero from an absent field. There is no explicit constructor, so
 * protobuf-net uses the implicit parameterless one when reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamMember")]
  public partial class TeamMember : global::ProtoBuf.IExtensible
  {
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// Held as an int rather than a bool, so values other than 0 and 1 pass through. Only 0 is
    /// omitted.
    /// </summary>
    private int _online = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int online
    {
      get { return _online; }
      set { _online = value; }
    }

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// FixedSize writes the float as four little-endian bytes after the key byte 0x25, which is (4
    /// &lt;&lt; 3) | 5, whatever its magnitude. A value of 0.0 equals the default and is skipped.
    /// </summary>
    private float _posx = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float posx
    {
      get { return _posx; }
      set { _posx = value; }
    }

    /// <summary>
    /// Uses the same fixed four-byte encoding as posx, under tag 5 with the key byte 0x2D.
    /// </summary>
    private float _posy = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float posy
    {
      get { return _posy; }
      set { _posy = value; }
    }

    /// <summary>
    /// Uses tag 6 with the key byte 0x35. The three floats are written independently. A coordinate
    /// of exactly 0 is not sent and reads back as 0, while the other two still go out.
    /// </summary>
    private float _posz = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"posz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float posz
    {
      get { return _posz; }
      set { _posz = value; }
    }

    private int _scene_id = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scene_id
    {
      get { return _scene_id; }
      set { _scene_id = value; }
    }

    private int _zid = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }

    /// <summary>
    /// An empty name is not written. A non-empty one is sent as UTF-8 bytes after a length prefix,
    /// under the key byte 0x4A.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Held as an int, not a bool, so only zero is left off the wire.
    /// </summary>
    private int _isSafe = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isSafe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isSafe
    {
      get { return _isSafe; }
      set { _isSafe = value; }
    }

    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    /// <summary>
    /// Tag 15 is the highest tag that still fits a one-byte key: (15 &lt;&lt; 3) | 0 = 120. A
    /// member at tag 16 or above would need a two-byte key.
    /// </summary>
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
