/*
 * Protobuf message with an int count, an int item id and a repeated list of 64-bit reqRole values.
 * protobuf-net appends each decoded reqRole value to the list, which always exists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZlpInfo")]
  public partial class ZlpInfo : global::ProtoBuf.IExtensible
  {
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    private int _itemid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }

    /// <summary>
    /// The repeated longs are not marked packed, so each element is written with its own key. For
    /// example, three values give three key-and-varint pairs, each key byte being (3 &lt;&lt; 3) |
    /// 0 = 24. Values are 64-bit, so ids above int range fit.
    /// </summary>
    private global::System.Collections.Generic.List<long> _reqRole = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name=@"reqRole", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> reqRole
    {
      get { return _reqRole; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
