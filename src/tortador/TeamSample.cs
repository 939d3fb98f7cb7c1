/*
 * Defines a protobuf-net message with five optional fields at tags 1 to 5: four varint integers
 * and one string. A field equal to its declared default, zero or the empty string, is skipped on
 * write and takes that default on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Summary of a team shown in the team lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamSample")]
  public partial class TeamSample : global::ProtoBuf.IExtensible
  {
    public TeamSample() {}

    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    private int _zid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }

    /// <summary>
    /// Starts as the empty string, matching its DefaultValue. A team with no name sends no tag 3,
    /// and a reader never sees null from a missing field.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _purpose = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"purpose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int purpose
    {
      get { return _purpose; }
      set { _purpose = value; }
    }

    /// <summary>
    /// The key byte is 0x28, which is (5 &lt;&lt; 3) | 0. A tnum of 4 is written as 0x28 0x04.
    /// </summary>
    private int _tnum = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tnum
    {
      get { return _tnum; }
      set { _tnum = value; }
    }

    /// <summary>
    /// Keeps fields that this class does not declare when a message is read, so they go back out on
    /// the next write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
