/*
 * Holds a single 64-bit hp value as protobuf-net field 1, plus an extension slot for unrecognised
 * fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeUseItem")]
  public partial class SCChanllengeUseItem : global::ProtoBuf.IExtensible
  {
    private long _hp = default(long);
    /// <summary>
    /// The tag number, not the property name, identifies the field on the wire, so renaming hp
    /// keeps compatibility but changing 1 does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
