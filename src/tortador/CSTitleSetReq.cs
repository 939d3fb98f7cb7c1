/*
 * A protobuf-net message whose wire layout, one required int id at tag 1, matches CSTitleActiveReq
 * byte for byte, so the reader has to know which of the two types to decode.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSTitleSetReq")]
  public class CSTitleSetReq : global::ProtoBuf.IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
