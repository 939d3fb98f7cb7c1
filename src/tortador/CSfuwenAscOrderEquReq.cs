/*
 * A protobuf-net message with three required ints at tags 1 to 3, followed by a repeated
 * FuwenAscOrderItem field at tag 4. Each list element is written as its own length-prefixed tag 4
 * entry, and an empty list writes nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSfuwenAscOrderEquReq")]
  public class CSfuwenAscOrderEquReq : global::ProtoBuf.IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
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
    /// <summary>
    /// The field is readonly with a getter only, so the list is never null and protobuf-net adds
    /// decoded items to it instead of replacing it; deserializing into a reused instance therefore
    /// appends.
    /// </summary>
    private readonly List<FuwenAscOrderItem> _fuwens = new List<FuwenAscOrderItem>();
    [ProtoMember(4, Name="fuwens", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
