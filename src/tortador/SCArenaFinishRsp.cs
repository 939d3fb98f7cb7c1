/*
 * Returns the extra items from finishing an arena fight as a list of CSItem under protobuf-net
 * field 1. When the list is empty it writes nothing, and a reader then gets an empty list, not
 * null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaFinishRsp")]
  public partial class SCArenaFinishRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list has no setter, so callers add to or clear this instance. protobuf-net also appends
    /// decoded items to it.
    /// </summary>
    private global::System.Collections.Generic.List<CSItem> _additionalItems = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"additionalItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> additionalItems
    {
      get { return _additionalItems; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
