/*
 * Protobuf-net message that carries a single 64-bit rid. An extension slot keeps any fields it
 * does not declare, so they survive a read followed by a write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountryViewKing")]
  public partial class CountryViewKing : global::ProtoBuf.IExtensible
  {
    private long _rid = default(long);
    /// <summary>
    /// Tag 1 is written as a plain varint. Zero is the declared default and is not written, and a
    /// negative rid costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
