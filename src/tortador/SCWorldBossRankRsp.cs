/*
 * Protobuf-net contract SCWorldBossRankRsp with one optional nested message, my_rank of type
 * world_rank, under tag 1; tags it does not name are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWorldBossRankRsp")]
  public partial class SCWorldBossRankRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null until set or read from tag 1; a null member is left out when written.
    /// </summary>
    private world_rank _my_rank = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public world_rank my_rank
    {
      get { return _my_rank; }
      set { _my_rank = value; }
    }

    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
