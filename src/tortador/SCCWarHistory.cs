/*
 * Holds a single repeated nested-message field at number 1 in a protobuf-net contract; the list
 * always exists and is appended to when a message is read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCWarHistory")]
  public partial class SCCWarHistory : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<CWarHistory> _history = new global::System.Collections.Generic.List<CWarHistory>();
    /// <summary>
    /// Elements keep their list order on the wire; an empty history list contributes no bytes at
    /// all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CWarHistory> history
    {
      get { return _history; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
