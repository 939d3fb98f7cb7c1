/*
 * Carries an int tid under tag 1 and a repeated list of TeamMember messages under tag 2 for
 * protobuf-net to read and write. Unrecognised tags are kept in extensionObject.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCJoinTeamArea")]
  public partial class SCJoinTeamArea : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// 0 is the DefaultValue and is omitted; tid = 2 is written as 0x08 0x02.
    /// </summary>
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    /// <summary>
    /// There is no setter, so deserializing appends to this list; each TeamMember is written as a
    /// length-delimited entry with key 0x12.
    /// </summary>
    private global::System.Collections.Generic.List<TeamMember> _teamMembers = new global::System.Collections.Generic.List<TeamMember>();
    [global::ProtoBuf.ProtoMember(2, Name=@"teamMembers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamMember> teamMembers
    {
      get { return _teamMembers; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
