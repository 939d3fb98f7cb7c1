/*
 * Carries two optional strings, notice and name, and two optional ints, fight and id, under tags 1
 * to 4 for protobuf-net to read and write. Each field that still holds its default is left out of
 * the output, so a message with every field at its default serializes to zero bytes, not counting
 * unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildRecuritPush")]
  public partial class SCGuildRecuritPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts as an empty string, not null, and an empty value matches DefaultValue, so it is not
    /// written.
    /// </summary>
    private string _notice = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }

    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Written as a plain varint, so a negative fight costs ten bytes, while 0 is omitted.
    /// </summary>
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    /// <summary>
    /// Tag 4 with varint wire type gives key byte 0x20; id = 7 is written as 0x20 0x07.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
