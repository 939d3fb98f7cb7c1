/*
 * Holds one repeated list of world_rank messages as a protobuf-net message, with unknown fields
 * kept in extension storage.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWorldBossTopRankRsp")]
  public partial class SCWorldBossTopRankRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each rank is written as a separate length-delimited entry under tag 0x0A, in list order.
    /// </summary>
    private global::System.Collections.Generic.List<world_rank> _ranks = new global::System.Collections.Generic.List<world_rank>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<world_rank> ranks
    {
      get { return _ranks; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
