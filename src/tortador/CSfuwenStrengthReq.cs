/*
 * A protobuf-net message that combines four required ints at tags 1 to 4 with two repeated lists,
 * BagItem at tag 5 and FuwenItem at tag 6. The four ints have the same names and tag numbers as in
 * equipUpInfo, so they encode the same way in both types.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSfuwenStrengthReq")]
  public class CSfuwenStrengthReq : global::ProtoBuf.IExtensible
  {
    private int _pos;
    [ProtoMember(1, IsRequired = true, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _index;
    [ProtoMember(2, IsRequired = true, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// fuwen_id 12 at tag 3 encodes as 0x18 0x0C.
    /// </summary>
    private int _fuwen_id;
    [ProtoMember(3, IsRequired = true, Name="fuwen_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fuwen_id
    {
      get { return _fuwen_id; }
      set { _fuwen_id = value; }
    }
    private int _case_id;
    [ProtoMember(4, IsRequired = true, Name="case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }
    /// <summary>
    /// Both lists are readonly with getters only, so protobuf-net fills them in place; they start
    /// empty, and an empty list adds no bytes to the output.
    /// </summary>
    private readonly List<BagItem> _items = new List<BagItem>();
    [ProtoMember(5, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BagItem> items
    {
      get { return _items; }
    }

    private readonly List<FuwenItem> _fuwens = new List<FuwenItem>();
    [ProtoMember(6, Name="fuwens", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
