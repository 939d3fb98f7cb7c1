/*
 * A protobuf-net message holding two required ints, difficul at tag 1 and boss at tag 2, both
 * written even when 0. The values 3 and 1001 encode as 0x08 0x03 0x10 0xE9 0x07, because 1001
 * needs a two-byte varint.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="GuildBossWeekBoss")]
  public class GuildBossWeekBoss : global::ProtoBuf.IExtensible
  {
    private int _difficul;
    [ProtoMember(1, IsRequired = true, Name="difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int difficul
    {
      get { return _difficul; }
      set { _difficul = value; }
    }
    private int _boss;
    [ProtoMember(2, IsRequired = true, Name="boss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int boss
    {
      get { return _boss; }
      set { _boss = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
