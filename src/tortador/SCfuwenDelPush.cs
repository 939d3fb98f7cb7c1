/*
 * A protobuf-net message with BagItem entries at tag 1 and FuwenItem entries at tag 2, sharing its
 * exact wire layout with SCfuwenAddPush. Both lists start empty and are filled in place during
 * decoding, and an empty list sends nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="SCfuwenDelPush")]
  public class SCfuwenDelPush : global::ProtoBuf.IExtensible
  {
    private readonly List<BagItem> _items = new List<BagItem>();
    [ProtoMember(1, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BagItem> items
    {
      get { return _items; }
    }

    private readonly List<FuwenItem> _fuwens = new List<FuwenItem>();
    [ProtoMember(2, Name="fuwens", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<FuwenItem> fuwens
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
