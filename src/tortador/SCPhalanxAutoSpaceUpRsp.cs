/*
 * Wraps a repeated list of SCPhalanxSpaceUpRsp messages under protobuf tag 1, so one message can
 * carry several per-space results, and keeps any undeclared fields so they survive
 * re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxAutoSpaceUpRsp")]
  public partial class SCPhalanxAutoSpaceUpRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// There is no setter, so protobuf-net fills this pre-made list; an absent field reads back as
    /// an empty list, not null.
    /// </summary>
    private global::System.Collections.Generic.List<SCPhalanxSpaceUpRsp> _results = new global::System.Collections.Generic.List<SCPhalanxSpaceUpRsp>();
    [global::ProtoBuf.ProtoMember(1, Name=@"results", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SCPhalanxSpaceUpRsp> results
    {
      get { return _results; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
