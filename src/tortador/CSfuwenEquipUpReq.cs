/*
 * A protobuf-net message that only wraps a repeated list of equipUpInfo at tag 1. The list is
 * readonly and never null, an empty list writes no bytes, and each entry is written as its own
 * length-prefixed tag 1 record.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSfuwenEquipUpReq")]
  public class CSfuwenEquipUpReq : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    private readonly List<equipUpInfo> _equipUp = new List<equipUpInfo>();
    [ProtoMember(1, Name="equipUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<equipUpInfo> equipUp
    {
      get { return _equipUp; }
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
