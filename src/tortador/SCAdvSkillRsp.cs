/*
 * Protobuf-net message holding a single optional int, lev, at field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAdvSkillRsp")]
  public partial class SCAdvSkillRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Varint-encoded with a DefaultValue of 0, so a lev of 0 is omitted. A lev of 3 is written as
    /// tag byte 0x08 followed by 0x03.
    /// </summary>
    private int _lev = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
