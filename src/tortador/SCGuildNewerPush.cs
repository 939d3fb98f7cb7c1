/*
 * Carries one nested GuildMember, newer, as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildNewerPush")]
  public partial class SCGuildNewerPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Defaults to null and is set only when field 1 is present. A null member is skipped on write,
    /// so the encoded message can be empty.
    /// </summary>
    private GuildMember _newer = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildMember newer
    {
      get { return _newer; }
      set { _newer = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
