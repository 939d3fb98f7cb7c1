/*
 * A protobuf-net message with two required ints, level at tag 1 and exp at tag 2, both always
 * written; level 5 with exp 0 still encodes as 0x08 0x05 0x10 0x00, because required fields are
 * not skipped at zero.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="SCfuwenAscOrderEquRsp")]
  public class SCfuwenAscOrderEquRsp : global::ProtoBuf.IExtensible
  {
    private int _level;
    [ProtoMember(1, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp;
    [ProtoMember(2, IsRequired = true, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
