/*
 * Carries one optional int, can_pay under tag 1, for protobuf-net to read and write, along with
 * any unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCIOSSmallPayRsp")]
  public partial class SCIOSSmallPayRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// 0 matches DefaultValue and is not written, so an absent field and a 0 both read as 0.
    /// </summary>
    private int _can_pay = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"can_pay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int can_pay
    {
      get { return _can_pay; }
      set { _can_pay = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
