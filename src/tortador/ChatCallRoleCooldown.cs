/*
 * Protobuf-net message pairing a call_role_type code with a call_role_cooldownTS integer. Both are
 * optional varints whose DefaultValue of zero marks them unset and keeps them off the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatCallRoleCooldown")]
  public partial class ChatCallRoleCooldown : global::ProtoBuf.IExtensible
  {
    private int _call_role_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"call_role_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int call_role_type
    {
      get { return _call_role_type; }
      set { _call_role_type = value; }
    }

    /// <summary>
    /// Held in a 32-bit int. Nothing here states its unit or reference point, so compare it only
    /// with values from the same source. A value of zero equals the default, is not written, and
    /// reads back as zero.
    /// </summary>
    private int _call_role_cooldownTS = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"call_role_cooldownTS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int call_role_cooldownTS
    {
      get { return _call_role_cooldownTS; }
      set { _call_role_cooldownTS = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
