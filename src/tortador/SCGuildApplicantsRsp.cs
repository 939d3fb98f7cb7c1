/*
 * Message carrying a repeated list of GuildApplicant entries in field 1; list order follows the
 * order in which the entries appear on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildApplicantsRsp")]
  public partial class SCGuildApplicantsRsp : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<GuildApplicant> _applicants = new global::System.Collections.Generic.List<GuildApplicant>();
    /// <summary>
    /// No setter is exposed, so callers fill or clear the existing list; because the instance is
    /// preallocated, an empty response yields a zero-length list, not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"applicants", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildApplicant> applicants
    {
      get { return _applicants; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
