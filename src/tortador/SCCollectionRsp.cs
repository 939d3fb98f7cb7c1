/*
 * A protobuf-net message with one required int, val, at tag 1; it is written even when 0, and a
 * negative val grows to ten bytes on the wire.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="SCCollectionRsp")]
  public class SCCollectionRsp : global::ProtoBuf.IExtensible
  {
    private int _val;
    [ProtoMember(1, IsRequired = true, Name="val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int val
    {
      get { return _val; }
      set { _val = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
