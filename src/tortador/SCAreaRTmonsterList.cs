/*
 * Protobuf-net message with a single repeated RTmonster field, info, at field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAreaRTmonsterList")]
  public partial class SCAreaRTmonsterList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Allocated with the object and never replaced by code here. Deserializing into an instance
    /// that already holds entries adds to them rather than replacing them.
    /// </summary>
    private global::System.Collections.Generic.List<RTmonster> _info = new global::System.Collections.Generic.List<RTmonster>();
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RTmonster> info
    {
      get { return _info; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
