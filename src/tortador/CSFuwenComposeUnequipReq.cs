/*
 * A protobuf-net message with one required int at tag 1 and two required bools at tags 4 and 5,
 * all written even at 0 or false. Tags 2 and 3 are unused, so use_diamond and all keep the same
 * tag numbers they have in CSFuwenComposeEquipReq. Fields with unknown tags are held in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSFuwenComposeUnequipReq")]
  public class CSFuwenComposeUnequipReq : global::ProtoBuf.IExtensible
  {
    private int _compose;
    [ProtoMember(1, IsRequired = true, Name="compose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int compose
    {
      get { return _compose; }
      set { _compose = value; }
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
