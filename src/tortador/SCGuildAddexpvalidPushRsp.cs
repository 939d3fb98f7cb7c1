/*
 * Message carrying one AddExpValid object as field 1; protobuf-net writes it as a nested
 * length-delimited message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildAddexpvalidPushRsp")]
  public partial class SCGuildAddexpvalidPushRsp : global::ProtoBuf.IExtensible
  {
    private AddExpValid _valid = null;
    /// <summary>
    /// A null valid is skipped when writing, and an incoming message without field 1 leaves it null
    /// rather than creating an empty object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"valid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AddExpValid valid
    {
      get { return _valid; }
      set { _valid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
