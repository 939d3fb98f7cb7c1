/*
 * Describes a role entry as a protobuf-net message of eight optional fields: area and map ids, a
 * nested Possition, a 64-bit outTS and rid, a type, a name and a job. Each scalar is skipped on
 * write when it equals its zero or empty default, and the nested pos is written only when set.
 * Fields this class does not know are stored in the extension slot and written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatCallRole")]
  public partial class SCChatCallRole : global::ProtoBuf.IExtensible
  {
    private int _area_id = default(int);
    /// <summary>
    /// Field 1 is a plain varint; area_id 5 encodes as the bytes 0x08 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int area_id
    {
      get { return _area_id; }
      set { _area_id = value; }
    }

    private int _countrymapID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"countrymapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int countrymapID
    {
      get { return _countrymapID; }
      set { _countrymapID = value; }
    }

    private Possition _pos = null;
    /// <summary>
    /// pos is sent as a length-delimited sub-message under key 0x1A ((3 &lt;&lt; 3) | 2); a reader
    /// that sees no field 3 leaves pos null, so callers must check it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Possition pos
    {
      get { return _pos; }
      set { _pos = value; }
    }

    private long _outTS = default(long);
    /// <summary>
    /// outTS uses 64-bit storage, so values beyond the int range survive the round trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"outTS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long outTS
    {
      get { return _outTS; }
      set { _outTS = value; }
    }

    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private string _name = "";
    /// <summary>
    /// Strings go on the wire as length-prefixed UTF-8; an empty name equals the default and is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _job = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// GetExtensionObject creates the extension store only when createIfMissing is true, so a
    /// message that never met unknown fields keeps extensionObject null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
