/*
 * Carries the optional fields name, level, exp and time under tags 1 to 4 for protobuf-net to read
 * and write. Values equal to their DefaultValue (an empty string or 0) are omitted when writing
 * and come back as those same values when reading, so absence and default cannot be told apart.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildShowCreateOptionRsp")]
  public partial class SCGuildShowCreateOptionRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1 with length-delimited wire type gives key 0x0A, followed by the UTF-8 byte length and
    /// then the bytes.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Key byte 0x10 for tag 2; level = 3 is written as 0x10 0x03.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// Values of 128 or more take two or more varint bytes; exp = 300 becomes 0x18 0xAC 0x02.
    /// </summary>
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    /// <summary>
    /// A 32-bit int written as a varint, so a negative time costs ten bytes, and 0 is not written.
    /// </summary>
    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
