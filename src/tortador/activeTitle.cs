/*
 * A protobuf-net element of the actived list in SCTitleInfoRsp, holding a required id at tag 1 and
 * gettime at tag 2. An id of 3 with gettime 0 encodes as 0x08 0x03 0x10 0x00, because required
 * fields are written at zero.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="activeTitle")]
  public class activeTitle : global::ProtoBuf.IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _gettime;
    [ProtoMember(2, IsRequired = true, Name="gettime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gettime
    {
      get { return _gettime; }
      set { _gettime = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
