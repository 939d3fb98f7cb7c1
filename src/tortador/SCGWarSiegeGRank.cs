/*
 * Serializes a repeated list of GWarSiegeGRankItem messages, items, as field 1 of
 * SCGWarSiegeGRank, alongside the extension store for undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeGRank")]
  public partial class SCGWarSiegeGRank : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created empty with the object and exposed without a setter, so deserializing appends into it
    /// and an empty list writes no bytes.
    /// </summary>
    private global::System.Collections.Generic.List<GWarSiegeGRankItem> _items = new global::System.Collections.Generic.List<GWarSiegeGRankItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarSiegeGRankItem> items
    {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
