/*
 * Carries a repeated 64-bit integer field, succ, as field 1 of SCFriendRespondResponse, plus an
 * extension store for fields not declared here.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFriendRespondResponse")]
  public partial class SCFriendRespondResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Not marked packed, so each element goes on the wire with its own field-1 tag; the list is
    /// created here and filled in place on read.
    /// </summary>
    private global::System.Collections.Generic.List<long> _succ = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name=@"succ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> succ
    {
      get { return _succ; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
