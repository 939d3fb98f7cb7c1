/*
 * Carries a single optional int, rest_shake_count, as a protobuf-net message, with unknown fields
 * kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUIinfoRsp")]
  public partial class SCUIinfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Zero is the default and is not written, so a count of 0 and an absent field read back the
    /// same.
    /// </summary>
    private int _rest_shake_count = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rest_shake_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rest_shake_count
    {
      get { return _rest_shake_count; }
      set { _rest_shake_count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
