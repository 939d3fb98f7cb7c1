/*
 * Carries a single repeated int field, random under tag 1, for protobuf-net to read and write,
 * along with any unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldStartRsp")]
  public partial class SCGuildPworldStartRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// There is no setter, so deserializing appends to this list; without IsPacked each element
    /// gets its own 0x08 key, and a negative value such as -1 takes ten bytes as a varint.
    /// </summary>
    private global::System.Collections.Generic.List<int> _random = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> random
    {
      get { return _random; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
