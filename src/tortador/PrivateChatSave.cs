/*
 * Wraps a list of ChatMessageClient entries as repeated tag 1 of a protobuf-net message, each
 * entry written as its own length-prefixed sub-message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Private chat records kept on disk (the newest 200).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrivateChatSave")]
  public partial class PrivateChatSave : global::ProtoBuf.IExtensible
  {
    public PrivateChatSave() {}

    /// <summary>
    /// The list has no setter and no size limit here; decoding appends entries in their stored
    /// order, and an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<ChatMessageClient> _record_private = new global::System.Collections.Generic.List<ChatMessageClient>();
    [global::ProtoBuf.ProtoMember(1, Name=@"record_private", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatMessageClient> record_private
    {
      get { return _record_private; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
