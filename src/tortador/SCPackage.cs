using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Server-to-client envelope of the main, router and PVP connections: the head and one body member
  /// per reply or push. CNetSys dispatches on head.cmd and matches a reply to its request by head.seq.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPackage")]
  public partial class SCPackage : global::ProtoBuf.IExtensible
  {
    private tortador.SCPackageHead _head = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public tortador.SCPackageHead head
    {
      get { return _head; }
      set { _head = value; }
    }

    private tortador.SCPackageBody _body = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public tortador.SCPackageBody body
    {
      get { return _body; }
      set { _body = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
