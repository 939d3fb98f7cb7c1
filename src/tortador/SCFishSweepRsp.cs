/*
 * Holds a repeated integer field, fishIDs, as field 1 of SCFishSweepRsp, together with the usual
 * extension store for unrecognised fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishSweepRsp")]
  public partial class SCFishSweepRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list has no setter and starts empty, so it is never null; protobuf-net adds decoded
    /// values to it, and an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<int> _fishIDs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"fishIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> fishIDs
    {
      get { return _fishIDs; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
