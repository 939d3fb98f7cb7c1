/*
 * A protobuf-net message with a single required int, hide, at tag 1; it is written even when 0, so
 * 0 and 1 encode as 0x08 0x00 and 0x08 0x01.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSTitleHideReq")]
  public class CSTitleHideReq : global::ProtoBuf.IExtensible
  {
    private int _hide;
    [ProtoMember(1, IsRequired = true, Name="hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hide
    {
      get { return _hide; }
      set { _hide = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
