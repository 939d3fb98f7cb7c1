/*
 * Wraps a single ChatSpokerInfo, commander, as optional sub-message field 1 of a protobuf-net
 * message with an extension slot for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatSetCommander")]
  public partial class SCChatSetCommander : global::ProtoBuf.IExtensible
  {
    private ChatSpokerInfo _commander = null;
    /// <summary>
    /// Left null, field 1 is not written, and a reader receiving no field 1 leaves commander null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commander", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatSpokerInfo commander
    {
      get { return _commander; }
      set { _commander = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
