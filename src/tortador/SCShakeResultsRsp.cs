/*
 * Carries a single repeated int field, shake_m, as a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCShakeResultsRsp")]
  public partial class SCShakeResultsRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only list created up front: protobuf-net appends decoded values to this same instance,
    /// so callers fill it with Add rather than replacing it. It is not packed, so each element gets
    /// its own tag 1, and an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<int> _shake_m = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"shake_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> shake_m
    {
      get { return _shake_m; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
