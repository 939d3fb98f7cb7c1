/*
 * A protobuf-net message with a required int id at tag 1 and a repeated FuwenAscOrderItem list at
 * tag 2. It lacks the pos and index fields of CSfuwenAscOrderEquReq, so its list sits at tag 2
 * instead of 4 and the two layouts are not interchangeable.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSfuwenAscOrderUnEquReq")]
  public class CSfuwenAscOrderUnEquReq : global::ProtoBuf.IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private readonly List<FuwenAscOrderItem> _fuwens = new List<FuwenAscOrderItem>();
    [ProtoMember(2, Name="fuwens", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FuwenAscOrderItem> fuwens
    {
      get { return _fuwens; }
    }

    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
