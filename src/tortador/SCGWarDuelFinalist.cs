/*
 * Carries a repeated list of GWarDuelFinalistItem messages, finalist, as field 1 of
 * SCGWarDuelFinalist, with undeclared fields held in the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarDuelFinalist")]
  public partial class SCGWarDuelFinalist : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Items keep their wire order, since each decoded element is appended to the end; the list
    /// itself is created here and is never null.
    /// </summary>
    private global::System.Collections.Generic.List<GWarDuelFinalistItem> _finalist = new global::System.Collections.Generic.List<GWarDuelFinalistItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"finalist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelFinalistItem> finalist
    {
      get { return _finalist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
