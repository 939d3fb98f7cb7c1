/*
 * Wraps a single repeated nested-message list at field 1 in a protobuf-net contract; the list is
 * never null and grows by appending during a read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCardMJTangRsp")]
  public partial class SCCardMJTangRsp : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<card_tang> _j_tang = new global::System.Collections.Generic.List<card_tang>();
    /// <summary>
    /// Each entry is tag 0x0A, a length varint and its bytes, so an empty list encodes to nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"j_tang", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<card_tang> j_tang
    {
      get { return _j_tang; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
