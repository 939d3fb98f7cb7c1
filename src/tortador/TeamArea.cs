/*
 * Defines a protobuf-net message with six optional scalar fields and one repeated field of nested
 * TeamMember messages at tag 5. Scalars equal to their defaults (zero, or the empty string for
 * declaration) are not written. The member list is created empty and has no setter.
 * Deserialization appends each tag 5 entry to it in order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamArea")]
  public partial class TeamArea : global::ProtoBuf.IExtensible
  {
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    private int _auto_join = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"auto_join", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int auto_join
    {
      get { return _auto_join; }
      set { _auto_join = value; }
    }

    /// <summary>
    /// This is the only long field in the message. It shares the varint wire type with the int
    /// fields, so only its range differs.
    /// </summary>
    private long _leader = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long leader
    {
      get { return _leader; }
      set { _leader = value; }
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
    /// Each member is written as a length-delimited entry under the key byte 0x2A, which is (5
    /// &lt;&lt; 3) | 2. An empty list produces no bytes at all.
    /// </summary>
    private global::System.Collections.Generic.List<TeamMember> _teamMembers = new global::System.Collections.Generic.List<TeamMember>();
    [global::ProtoBuf.ProtoMember(5, Name=@"teamMembers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamMember> teamMembers
    {
      get { return _teamMembers; }
    }

    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }

    /// <summary>
    /// Starts as the empty string, so an unset declaration is skipped on write and reads back as
    /// empty, not null.
    /// </summary>
    private string _declaration = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"declaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string declaration
    {
      get { return _declaration; }
      set { _declaration = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
