/*
 * Pairs an int index (field 1) with a ChatSpokerInfo spoker sub-message (field 2) in a
 * protobuf-net message, keeping unknown fields in the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatSetSpoker")]
  public partial class SCChatSetSpoker : global::ProtoBuf.IExtensible
  {
    private int _index = default(int);
    /// <summary>
    /// Index 0 equals the default and is left off the wire, so a zero index and an absent one read
    /// back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }

    private ChatSpokerInfo _spoker = null;
    /// <summary>
    /// spoker stays null when field 2 is absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"spoker", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatSpokerInfo spoker
    {
      get { return _spoker; }
      set { _spoker = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
