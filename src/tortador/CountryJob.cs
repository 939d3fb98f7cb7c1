/*
 * Protobuf-net message linking a job code (tag 1) to a 64-bit rid (tag 2) and a name (tag 3).
 * Every field is optional, with a zero or empty DefaultValue that keeps unset values off the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountryJob")]
  public partial class CountryJob : global::ProtoBuf.IExtensible
  {
    private int _job = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }

    /// <summary>
    /// rid is long here, so the full 64-bit range passes through. Zero equals the default and is
    /// not written, so a reader sees 0 both for an unset rid and for an explicit 0.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// Initialized to the empty string, so name is non-null even when tag 3 is absent.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
