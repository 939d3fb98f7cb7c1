/*
 * Defines a protobuf-net message with seven optional fields under tags 1 to 7: the ints mid and
 * seq, the float self_speed, the longs hp and target, and the two Possition values nextPosition
 * and curPosition. Scalars equal to 0 are not written. The two positions stay null unless their
 * tags arrive.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVEMove")]
  public partial class SCPVEMove : global::ProtoBuf.IExtensible
  {
    private int _mid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mid
    {
      get { return _mid; }
      set { _mid = value; }
    }

    /// <summary>
    /// An int varint; a reader that compares seq values gets 0 whenever the tag is absent, the same
    /// as for a sent 0.
    /// </summary>
    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }

    /// <summary>
    /// FixedSize gives four bytes per float regardless of value; 0.0 is skipped as the default.
    /// </summary>
    private float _self_speed = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"self_speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float self_speed
    {
      get { return _self_speed; }
      set { _self_speed = value; }
    }

    /// <summary>
    /// hp and target are longs written as varints, so values up to 2^63-1 fit, while a negative
    /// value takes ten bytes.
    /// </summary>
    private long _hp = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    private long _target = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target
    {
      get { return _target; }
      set { _target = value; }
    }

    /// <summary>
    /// Null when tag 6 is absent; nothing in this class fills it in, so a handler must check it
    /// before reading coordinates.
    /// </summary>
    private Possition _nextPosition = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nextPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Possition nextPosition
    {
      get { return _nextPosition; }
      set { _nextPosition = value; }
    }

    /// <summary>
    /// Read independently of nextPosition, so either one can be present without the other.
    /// </summary>
    private Possition _curPosition = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"curPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Possition curPosition
    {
      get { return _curPosition; }
      set { _curPosition = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
