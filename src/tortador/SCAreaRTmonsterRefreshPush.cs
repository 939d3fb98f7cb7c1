/*
 * Protobuf-net message carrying a repeated RTmonster list, monsters, at field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAreaRTmonsterRefreshPush")]
  public partial class SCAreaRTmonsterRefreshPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each RTmonster is a nested length-delimited entry with tag byte 0x0A. The property has no
    /// setter, so callers clear or add to this list instead of assigning a new one.
    /// </summary>
    private global::System.Collections.Generic.List<RTmonster> _monsters = new global::System.Collections.Generic.List<RTmonster>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RTmonster> monsters
    {
      get { return _monsters; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
