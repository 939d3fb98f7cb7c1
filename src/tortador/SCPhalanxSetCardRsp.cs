/*
 * Sends only a repeated list of phalanxSpace messages under tag 1, the same element type
 * SCPhalanxDataRsp carries under tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxSetCardRsp")]
  public partial class SCPhalanxSetCardRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only list created at construction; deserializing into an already-filled instance
    /// appends to it rather than replacing it.
    /// </summary>
    private global::System.Collections.Generic.List<phalanxSpace> _spaces = new global::System.Collections.Generic.List<phalanxSpace>();
    [global::ProtoBuf.ProtoMember(1, Name=@"spaces", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<phalanxSpace> spaces
    {
      get { return _spaces; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
