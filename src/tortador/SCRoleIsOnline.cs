/*
 * Holds a single repeated list of 64-bit integers, onlines, under tag 1 and nothing else.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRoleIsOnline")]
  public partial class SCRoleIsOnline : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each long is its own unpacked varint field keyed 0x08, and negative values take ten bytes
    /// under TwosComplement.
    /// </summary>
    private global::System.Collections.Generic.List<long> _onlines = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name=@"onlines", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> onlines
    {
      get { return _onlines; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
