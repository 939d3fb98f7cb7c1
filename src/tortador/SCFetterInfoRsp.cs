/*
 * Defines a protobuf-net message that carries one repeated list of FetterInfo sub-messages at tag
 * 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFetterInfoRsp")]
  public partial class SCFetterInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Getter-only and never null; each FetterInfo is length-delimited under key 0x0A, and merging
    /// appends.
    /// </summary>
    private global::System.Collections.Generic.List<FetterInfo> _fetters = new global::System.Collections.Generic.List<FetterInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"fetters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FetterInfo> fetters
    {
      get { return _fetters; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
