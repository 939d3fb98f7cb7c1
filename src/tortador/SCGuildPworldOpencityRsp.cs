/*
 * Declares a protobuf-net message with one integer field, status, under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldOpencityRsp")]
  public partial class SCGuildPworldOpencityRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Sent as a varint only when nonzero. A status of 0 yields an empty message, which decodes
    /// back to 0.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown fields from the sender are kept here and written out again if the object is
    /// re-serialized.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
