/*
 * Carries a repeated list of SysForbidInfo messages at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSysForbidRsp")]
  public partial class SCSysForbidRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Getter-only list that protobuf-net fills by appending one SysForbidInfo per tag 1 record;
    /// nothing here checks for duplicates, so repeated records become repeated entries.
    /// </summary>
    private global::System.Collections.Generic.List<SysForbidInfo> _forbids = new global::System.Collections.Generic.List<SysForbidInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"forbids", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SysForbidInfo> forbids
    {
      get { return _forbids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
