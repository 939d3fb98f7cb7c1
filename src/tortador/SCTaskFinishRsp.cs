/*
 * Holds a repeated int list, ids, at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTaskFinishRsp")]
  public partial class SCTaskFinishRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each id is its own unpacked varint record; duplicate ids on the wire stay duplicated in the
    /// list.
    /// </summary>
    private global::System.Collections.Generic.List<int> _ids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> ids
    {
      get { return _ids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
