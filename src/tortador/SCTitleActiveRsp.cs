/*
 * A protobuf-net message with one required int, gettime, at tag 1. In activeTitle a field with the
 * same name sits at tag 2, so the two types are not wire-compatible.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="SCTitleActiveRsp")]
  public class SCTitleActiveRsp : global::ProtoBuf.IExtensible
  {
    private int _gettime;
    [ProtoMember(1, IsRequired = true, Name="gettime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
