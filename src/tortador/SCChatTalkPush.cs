/*
 * Wraps one ChatMessage as optional sub-message field 1 of a protobuf-net message, with unknown
 * fields kept in the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatTalkPush")]
  public partial class SCChatTalkPush : global::ProtoBuf.IExtensible
  {
    private ChatMessage _msg = null;
    /// <summary>
    /// Key byte 0x0A ((1 &lt;&lt; 3) | 2) precedes the length-prefixed ChatMessage; with none set,
    /// nothing is written and readers see null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatMessage msg
    {
      get { return _msg; }
      set { _msg = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
