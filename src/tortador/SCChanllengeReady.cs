/*
 * Wraps one boolean, can_fight, as protobuf-net message field 1, with an extension slot that keeps
 * unknown fields across a read and rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeReady")]
  public partial class SCChanllengeReady : global::ProtoBuf.IExtensible
  {
    private bool _can_fight = default(bool);
    /// <summary>
    /// When false, which equals the declared default, the field is left off the wire, so a missing
    /// field 1 reads back as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"can_fight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool can_fight
    {
      get { return _can_fight; }
      set { _can_fight = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
