/*
 * Carries a repeated list of ChatCallRoleCooldown entries as protobuf-net field 1, with an
 * extension slot for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatCallRoleCoolDown")]
  public partial class SCChatCallRoleCoolDown : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<ChatCallRoleCooldown> _call_role_cooldown_info = new global::System.Collections.Generic.List<ChatCallRoleCooldown>();
    /// <summary>
    /// Each element is written as its own field 1 record in list order, and an empty list writes
    /// nothing; with no setter, reads add to the existing list, so reusing an instance appends.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"call_role_cooldown_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatCallRoleCooldown> call_role_cooldown_info
    {
      get { return _call_role_cooldown_info; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
