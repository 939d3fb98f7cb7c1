/*
 * A protobuf-net message holding two fuwenPosInfo lists, equipInfo at tag 1 and unequipInfo at tag
 * 2, plus BagItem entries at tag 3. Both fuwenPosInfo lists use the same element type, so only the
 * tag number tells a reader which list an entry belongs to.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="SCfuwenInfoRsp")]
  public class SCfuwenInfoRsp : global::ProtoBuf.IExtensible
  {
    private readonly List<fuwenPosInfo> _equipInfo = new List<fuwenPosInfo>();
    [ProtoMember(1, Name="equipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<fuwenPosInfo> equipInfo
    {
      get { return _equipInfo; }
    }

    private readonly List<fuwenPosInfo> _unequipInfo = new List<fuwenPosInfo>();
    [ProtoMember(2, Name="unequipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<fuwenPosInfo> unequipInfo
    {
      get { return _unequipInfo; }
    }
    private readonly List<BagItem> _items = new List<BagItem>();
    [ProtoMember(3, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BagItem> items
    {
      get { return _items; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
