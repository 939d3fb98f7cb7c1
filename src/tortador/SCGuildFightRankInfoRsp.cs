/*
 * Message holding a repeated list of GuildFightRankItem entries in field 1, each one a nested
 * length-delimited message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildFightRankInfoRsp")]
  public partial class SCGuildFightRankInfoRsp : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<GuildFightRankItem> _infos = new global::System.Collections.Generic.List<GuildFightRankItem>();
    /// <summary>
    /// The list keeps wire order, so any ranking order comes from the sender, and nothing here
    /// sorts it; it is get-only and never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildFightRankItem> infos
    {
      get { return _infos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
