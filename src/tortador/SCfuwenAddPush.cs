/*
 * A protobuf-net message of two repeated lists, BagItem at tag 1 and FuwenItem at tag 2, each
 * readonly and never null. Its layout is identical to SCfuwenDelPush, so only the chosen contract
 * type decides how the bytes are read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="SCfuwenAddPush")]
  public class SCfuwenAddPush : global::ProtoBuf.IExtensible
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
