/*
 * Pairs hp (field 1) with rid (field 2) as 64-bit protobuf-net integers; the tags are the reverse
 * of SCChanllengeReadyPush, so bytes of one cannot be read as the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeUseItemPush")]
  public partial class SCChanllengeUseItemPush : global::ProtoBuf.IExtensible
  {
    private long _hp = default(long);
    /// <summary>
    /// Zero hp is omitted on write and comes back as zero on read, since the field initializer
    /// matches the declared default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    private long _rid = default(long);
    /// <summary>
    /// The key byte for this varint field is (2 &lt;&lt; 3) | 0 = 0x10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
