/*
 * Defines a protobuf-net message of seven optional scalar fields at tags 1 to 7: five ints, one
 * float and one bool. Each field's default equals its type default, and protobuf-net skips a field
 * still at that default. A fresh instance therefore serializes to zero bytes, and any field
 * missing on the wire reads back as 0, 0f or false.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDrawInfoRsp")]
  public partial class SCDrawInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _goldFreeSec = default(int);
    /// <summary>
    /// Varint at tag 1 with key byte 0x08; a value of 300 takes two payload bytes, AC 02, while
    /// values under 128 take one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldFreeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldFreeSec
    {
      get { return _goldFreeSec; }
      set { _goldFreeSec = value; }
    }

    private int _diamondFreeSec = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamondFreeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamondFreeSec
    {
      get { return _diamondFreeSec; }
      set { _diamondFreeSec = value; }
    }

    private int _goldFreeTimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goldFreeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldFreeTimes
    {
      get { return _goldFreeTimes; }
      set { _goldFreeTimes = value; }
    }

    private float _cardOdd = default(float);
    /// <summary>
    /// FixedSize gives wire type 5, so the key byte is (4 &lt;&lt; 3) | 5 = 0x25, followed by the
    /// four little-endian bytes of the single-precision value; 0f is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cardOdd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float cardOdd
    {
      get { return _cardOdd; }
      set { _cardOdd = value; }
    }

    private bool _half_diamond = default(bool);
    /// <summary>
    /// A bool goes out as a varint 0 or 1 under key 0x28, and since false is the default only true
    /// reaches the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"half_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool half_diamond
    {
      get { return _half_diamond; }
      set { _half_diamond = value; }
    }

    private int _isDiamondDraw = default(int);
    /// <summary>
    /// Typed int, not bool, so any value round-trips unchanged; only 0 is dropped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isDiamondDraw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isDiamondDraw
    {
      get { return _isDiamondDraw; }
      set { _isDiamondDraw = value; }
    }

    private int _diamondTimes = default(int);
    /// <summary>
    /// Shares its name with the tag 2 field of SCDrawDoRsp but sits at tag 7 here; tags, not names,
    /// match fields on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"diamondTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamondTimes
    {
      get { return _diamondTimes; }
      set { _diamondTimes = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
