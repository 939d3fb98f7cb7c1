/*
 * Defines a protobuf-net message with two optional ints at tags 1 and 2, each omitted when zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipPromotionRsp")]
  public partial class SCEquipPromotionRsp : global::ProtoBuf.IExtensible
  {
    private int _promotion = default(int);
    /// <summary>
    /// promotion = 1 with radio = 0 encodes as just 08 01, because the zero field is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"promotion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int promotion
    {
      get { return _promotion; }
      set { _promotion = value; }
    }

    private int _radio = default(int);
    /// <summary>
    /// Key byte 0x10; a value under 128 such as 100 takes one payload byte, so it encodes as 10 64.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"radio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int radio
    {
      get { return _radio; }
      set { _radio = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
