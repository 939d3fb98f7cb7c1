/*
 * A protobuf-net message carrying three int fields and two bool fields at tags 1 to 5. Every field
 * is marked required, so protobuf-net writes it even when it holds 0 or false. Fields with unknown
 * tags read from the wire are kept in the extension object, so they are written out again on
 * re-serialize.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSFuwenComposeEquipReq")]
  public class CSFuwenComposeEquipReq : global::ProtoBuf.IExtensible
  {
    private int _compose;
    /// <summary>
    /// A two's-complement int is a plain varint: 300 at tag 1 writes 0x08 0xAC 0x02, while any
    /// negative value takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="compose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int compose
    {
      get { return _compose; }
      set { _compose = value; }
    }
    private int _pos;
    [ProtoMember(2, IsRequired = true, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _index;
    [ProtoMember(3, IsRequired = true, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private bool _use_diamond;
    [ProtoMember(4, IsRequired = true, Name="use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool use_diamond
    {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    private bool _all;
    [ProtoMember(5, IsRequired = true, Name="all", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool all
    {
      get { return _all; }
      set { _all = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
