/*
 * Message with one signed integer num in field 1, which protobuf-net writes as a varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildDiceStartRsp")]
  public partial class SCGuildDiceStartRsp : global::ProtoBuf.IExtensible
  {
    private int _num = default(int);
    /// <summary>
    /// 0 is the declared default, so a num of 0 is dropped on write; a value such as 5 encodes as
    /// the two bytes 0x08 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
