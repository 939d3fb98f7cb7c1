/*
 * Carries a repeated list of 64-bit ids, timeout_rids, at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldLoadingTimeout")]
  public partial class SCTWorldLoadingTimeout : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each long is a separate unpacked varint under tag 1; the list is initialized here and has no
    /// setter, so decoding appends to it and an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<long> _timeout_rids = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name=@"timeout_rids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> timeout_rids
    {
      get { return _timeout_rids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
