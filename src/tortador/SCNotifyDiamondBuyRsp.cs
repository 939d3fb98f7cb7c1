/*
 * Defines a protobuf-net message carrying an int productid under tag 1 and an int diamond_num
 * under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCNotifyDiamondBuyRsp")]
  public partial class SCNotifyDiamondBuyRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both ints here are plain varints, so a value of 0 is skipped on write and an absent tag
    /// reads back as 0; a negative value costs ten bytes.
    /// </summary>
    private int _productid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"productid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int productid
    {
      get { return _productid; }
      set { _productid = value; }
    }

    /// <summary>
    /// Read and defaulted independently of productid, so either field can arrive without the other.
    /// </summary>
    private int _diamond_num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond_num
    {
      get { return _diamond_num; }
      set { _diamond_num = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
