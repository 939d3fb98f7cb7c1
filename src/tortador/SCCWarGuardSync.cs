/*
 * Wraps one repeated protobuf-net field of nested messages at field number 1; the list is built
 * with the object and exposed only through a getter, so callers change it in place rather than
 * replace it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCWarGuardSync")]
  public partial class SCCWarGuardSync : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<CWarGuard> _guards = new global::System.Collections.Generic.List<CWarGuard>();
    /// <summary>
    /// Each element is written as tag 0x0A, a length varint and its bytes; zero elements produce an
    /// empty message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"guards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CWarGuard> guards
    {
      get { return _guards; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
