/*
 * Message holding a repeated list of AddExpValid entries in field 1, decoded as one sub-message
 * per list element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildAddexpvalidRsp")]
  public partial class SCGuildAddexpvalidRsp : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<AddExpValid> _valids = new global::System.Collections.Generic.List<AddExpValid>();
    /// <summary>
    /// The list is get-only and preallocated, so readers never see null, and merging into an
    /// existing instance appends to whatever the list already holds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"valids", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AddExpValid> valids
    {
      get { return _valids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
