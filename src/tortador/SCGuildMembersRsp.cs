/*
 * Declares a protobuf-net message whose only declared field is a repeated list of GuildMember
 * records under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildMembersRsp")]
  public partial class SCGuildMembersRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Get-only and created up front: protobuf-net fills it by appending on read, so callers add to
    /// it rather than assign it. An empty list sends no bytes for this field.
    /// </summary>
    private global::System.Collections.Generic.List<GuildMember> _members = new global::System.Collections.Generic.List<GuildMember>();
    [global::ProtoBuf.ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildMember> members
    {
      get { return _members; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
