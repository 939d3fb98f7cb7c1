/*
 * A protobuf-net element of the values list in SCTitleInfoRsp, with a required int type at tag 1
 * and a required int value at tag 2; a type of 2 with value 150 encodes as 0x08 0x02 0x10 0x96
 * 0x01.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="condValue")]
  public class condValue : global::ProtoBuf.IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _value;
    [ProtoMember(2, IsRequired = true, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      // Here value is the setter's implicit parameter, not the property of the same name, so this
      // line stores the incoming number in _value.
      set { _value = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
