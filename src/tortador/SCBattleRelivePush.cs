/*
 * Carries a protobuf-net message of three optional varint scalars at fields 1 to 3, one long and
 * two ints. Each is left off the wire while zero, so an all-zero object serializes to nothing
 * apart from any retained unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleRelivePush")]
  public partial class SCBattleRelivePush : global::ProtoBuf.IExtensible
  {
    private long _rid = default(long);
    /// <summary>
    /// A large positive long can need nine bytes as a varint, and any negative value needs ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _invisible = default(int);
    /// <summary>
    /// Kept as an int rather than a bool, so values other than 0 and 1 pass through the encoding
    /// unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"invisible", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int invisible
    {
      get { return _invisible; }
      set { _invisible = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
