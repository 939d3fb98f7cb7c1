/*
 * Defines a protobuf-net message that carries one repeated list of EscortCarInfo sub-messages at
 * tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEscortNotify")]
  public partial class SCEscortNotify : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Uses the same element type as the tag 2 list in SCEscortInfo, but at tag 1 here; an empty
    /// list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<EscortCarInfo> _cars = new global::System.Collections.Generic.List<EscortCarInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cars", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EscortCarInfo> cars
    {
      get { return _cars; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
