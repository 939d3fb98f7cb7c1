/*
 * Defines a protobuf-net message carrying two optional varint integers and one optional string at
 * tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Status of a team tower (T-world) run.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TWorldStatus")]
  public partial class TWorldStatus : global::ProtoBuf.IExtensible
  {
    public TWorldStatus() {}

    /// <summary>
    /// The key for tag 1 is the byte 0x08. A floor of 300 follows it as the two bytes 0xAC 0x02.
    /// </summary>
    private int _floor = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int floor
    {
      get { return _floor; }
      set { _floor = value; }
    }

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// Starts as the empty string, matching its DefaultValue. An unset or empty name is not
    /// written, and a reader that finds no tag 3 sees an empty string rather than null. A non-empty
    /// value is sent as UTF-8 bytes after a length prefix.
    /// </summary>
    private string _skip_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skip_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string skip_name
    {
      get { return _skip_name; }
      set { _skip_name = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
