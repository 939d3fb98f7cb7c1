/*
 * Combines a float nextPullSec with a repeated list of TeamSample messages in a protobuf-net
 * message; the list has no setter and is filled in place on deserialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamSampleInfoPush")]
  public partial class SCTeamSampleInfoPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// FixedSize makes this a 4-byte fixed32 value after tag 0x0D (field 1, wire type 5), whatever
    /// its magnitude; 0.0 is the default and is omitted.
    /// </summary>
    private float _nextPullSec = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nextPullSec", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float nextPullSec
    {
      get { return _nextPullSec; }
      set { _nextPullSec = value; }
    }

    private global::System.Collections.Generic.List<TeamSample> _teamSamples = new global::System.Collections.Generic.List<TeamSample>();
    [global::ProtoBuf.ProtoMember(2, Name=@"teamSamples", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamSample> teamSamples
    {
      get { return _teamSamples; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
