/*
 * Carries a repeated list of GuildLog messages under tag 1 for protobuf-net to read and write,
 * along with any unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildReadLogRsp")]
  public partial class SCGuildReadLogRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// There is no setter, so deserializing appends to this list; each GuildLog is written as its
    /// own length-delimited entry with key 0x0A, and an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<GuildLog> _logs = new global::System.Collections.Generic.List<GuildLog>();
    [global::ProtoBuf.ProtoMember(1, Name=@"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildLog> logs
    {
      get { return _logs; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
