/*
 * Holds six optional fields of a protobuf-net message: four ints, a long and a string. Each has a
 * private backing value and a plain getter and setter with no validation. Fields equal to their
 * declared default, zero or an empty string, are skipped on serialization, so a receiver cannot
 * tell an explicit zero from an absent value. Unknown fields survive in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamAreaInvite")]
  public partial class SCTeamAreaInvite : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Encoded after the varint tag 0x08 (field 1, wire type 0); a negative value takes ten bytes
    /// because TwosComplement sign-extends to 64 bits.
    /// </summary>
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
    /// Unlike the int fields around it this is 64-bit, so values beyond int range round-trip
    /// intact.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// Starts as an empty string, matching the DefaultValue, so an untouched name is not written;
    /// once set it goes out as length-prefixed UTF-8 under tag 0x22 (field 4, wire type 2).
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
