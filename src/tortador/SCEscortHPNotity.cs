/*
 * Defines a protobuf-net message with two optional ints at tags 1 and 2 and an optional 64-bit
 * integer at tag 3, each omitted when zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEscortHPNotity")]
  public partial class SCEscortHPNotity : global::ProtoBuf.IExtensible
  {
    private int _car_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"car_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int car_id
    {
      get { return _car_id; }
      set { _car_id = value; }
    }

    private int _hp = default(int);
    /// <summary>
    /// A varint under key 0x10; a negative hp sign-extends to ten payload bytes rather than being
    /// zigzag-encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    private long _rid = default(long);
    /// <summary>
    /// A 64-bit varint under key 0x18, so values beyond the int range still fit, in up to ten
    /// payload bytes; 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
