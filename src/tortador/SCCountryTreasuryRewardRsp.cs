/*
 * Protobuf-net message with one optional int, last_treasury, under tag 1. The extension object
 * keeps any unknown tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryTreasuryRewardRsp")]
  public partial class SCCountryTreasuryRewardRsp : global::ProtoBuf.IExtensible
  {
    private int _last_treasury = default(int);
    /// <summary>
    /// Zero is the declared default and is omitted, so an all-default instance serializes to zero
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"last_treasury", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_treasury
    {
      get { return _last_treasury; }
      set { _last_treasury = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
