/*
 * Message bundling four optional fields: integers rid and key in fields 1 and 2, a string svalue
 * in field 3 and an integer ivalue in field 4. protobuf-net leaves any field equal to its default
 * (0 or the empty string) off the wire, so a receiver sees unset and default values the same way.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildAttributePush")]
  public partial class SCGuildAttributePush : global::ProtoBuf.IExtensible
  {
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _key = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }

    private string _svalue = "";
    /// <summary>
    /// Strings are written as UTF-8 length-delimited data; an empty svalue is skipped, and a
    /// missing field 3 decodes as "" rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"svalue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string svalue
    {
      get { return _svalue; }
      set { _svalue = value; }
    }

    private int _ivalue = default(int);
    /// <summary>
    /// As with rid and key, a negative ivalue takes ten bytes on the wire, because TwosComplement
    /// writes a plain varint rather than a zigzag one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ivalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ivalue
    {
      get { return _ivalue; }
      set { _ivalue = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
