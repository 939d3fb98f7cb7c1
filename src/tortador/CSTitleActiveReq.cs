/*
 * A protobuf-net message holding one required int at tag 1, written even when 0; with id 7 it
 * encodes as the two bytes 0x08 0x07.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSTitleActiveReq")]
  public class CSTitleActiveReq : global::ProtoBuf.IExtensible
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
