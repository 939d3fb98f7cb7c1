/*
 * Message with a 64-bit boss_hp in field 1 and a 32-bit boss_level in field 2, both optional
 * signed varints handled by protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeStart")]
  public partial class SCGWarSiegeStart : global::ProtoBuf.IExtensible
  {
    private long _boss_hp = default(long);
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative value costs ten bytes, while 0 is
    /// omitted entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long boss_hp
    {
      get { return _boss_hp; }
      set { _boss_hp = value; }
    }

    private int _boss_level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_level
    {
      get { return _boss_level; }
      set { _boss_level = value; }
    }

    /// <summary>
    /// Holds fields from the wire that match no member, so extra data from a sender survives a read
    /// and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
