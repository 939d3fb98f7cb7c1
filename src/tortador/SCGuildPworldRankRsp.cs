/*
 * Pairs an integer, cityID, with a repeated list of GuildPworldRecord entries named MapRecords in
 * a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldRankRsp")]
  public partial class SCGuildPworldRankRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Left out of the payload when 0; readers see 0 in both cases.
    /// </summary>
    private int _cityID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cityID
    {
      get { return _cityID; }
      set { _cityID = value; }
    }

    /// <summary>
    /// Get-only and created up front, so deserialization appends each GuildPworldRecord in wire
    /// order. An empty list writes no bytes, and callers change its contents rather than replace
    /// it.
    /// </summary>
    private global::System.Collections.Generic.List<GuildPworldRecord> _MapRecords = new global::System.Collections.Generic.List<GuildPworldRecord>();
    [global::ProtoBuf.ProtoMember(2, Name=@"MapRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildPworldRecord> MapRecords
    {
      get { return _MapRecords; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
