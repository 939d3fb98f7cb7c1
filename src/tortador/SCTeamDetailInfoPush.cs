/*
 * Pairs one optional nested TeamArea message with a repeated list of TeamPworldTimes entries in a
 * protobuf-net message. The list is created with the object and has no setter, so deserialization
 * appends into it and callers fill it with Add rather than replacing it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamDetailInfoPush")]
  public partial class SCTeamDetailInfoPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null until set or read from the stream; while null it is omitted on serialization.
    /// </summary>
    private TeamArea _teamAreas = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamAreas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TeamArea teamAreas
    {
      get { return _teamAreas; }
      set { _teamAreas = value; }
    }

    private global::System.Collections.Generic.List<TeamPworldTimes> _pworld_times = new global::System.Collections.Generic.List<TeamPworldTimes>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pworld_times", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamPworldTimes> pworld_times
    {
      get { return _pworld_times; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
