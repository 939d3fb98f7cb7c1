/*
 * Message wrapping a single GuildApplicant object as field 1 for protobuf-net serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildApplicantPush")]
  public partial class SCGuildApplicantPush : global::ProtoBuf.IExtensible
  {
    private GuildApplicant _applicant = null;
    /// <summary>
    /// Left null by default; a null applicant is not written, and a message lacking field 1 decodes
    /// with applicant still null, so check before dereferencing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"applicant", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildApplicant applicant
    {
      get { return _applicant; }
      set { _applicant = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
