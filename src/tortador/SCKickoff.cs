/*
 * Carries one optional int, why_id under tag 1, for protobuf-net to read and write, along with any
 * unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCKickoff")]
  public partial class SCKickoff : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// 0 equals DefaultValue and is never written, so receivers read 0 when the field is missing.
    /// </summary>
    private int _why_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"why_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int why_id
    {
      get { return _why_id; }
      set { _why_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
