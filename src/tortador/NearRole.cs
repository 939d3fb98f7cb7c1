/*
 * Describes a nearby player for the team window as a protobuf-net message with field numbers 1 to
 * 8. The fields are a 64-bit role id, name, level, vip, fight, tid, tname and avatar. Integer
 * fields default to 0 and the two strings to an empty string. Values equal to these defaults are
 * not written, and readers restore them from the field initializers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// A player nearby shown in the team window.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NearRole")]
  public partial class NearRole : global::ProtoBuf.IExtensible
  {
    public NearRole() {}

    /// <summary>
    /// rid is a long, so an id takes up to ten varint bytes, and a negative one always takes ten.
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
    /// Starts as an empty string, so a role read without field 2 still has a non-null name.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }

    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    /// <summary>
    /// tid is an int and tname is its separate string at field 7; nothing here keeps the two in
    /// step.
    /// </summary>
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    /// <summary>
    /// The key byte for field 7 as a string is 0x3A, which is (7 &lt;&lt; 3) | 2. An empty tname is
    /// omitted because it equals the DefaultValue.
    /// </summary>
    private string _tname = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string tname
    {
      get { return _tname; }
      set { _tname = value; }
    }

    /// <summary>
    /// avatar at field 8 still gets a one-byte key (0x40), as all field numbers up to 15 do.
    /// </summary>
    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
