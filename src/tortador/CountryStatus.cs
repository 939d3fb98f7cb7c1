/*
 * A protobuf-net pair of required ints, id at tag 1 and status at tag 2, used as the element type
 * of the countryStatus list in SCCountryStatus. With id 2 and status 1 it encodes as 0x08 0x02
 * 0x10 0x01.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CountryStatus")]
  public class CountryStatus : global::ProtoBuf.IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _status;
    [ProtoMember(2, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
