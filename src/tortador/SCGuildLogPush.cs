/*
 * Wraps a single nested GuildLog as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildLogPush")]
  public partial class SCGuildLogPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null when field 1 is absent from the payload, and a null value is not written. Readers
    /// must check for null before using it.
    /// </summary>
    private GuildLog _item = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildLog item
    {
      get { return _item; }
      set { _item = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
