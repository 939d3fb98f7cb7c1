/*
 * Groups five integer counters for protobuf-net under tags 1 to 5, each encoded as a varint and
 * each skipped on the wire while it equals zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Physical power of the player: current and maximum value and the next refill time.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Power")]
  public partial class Power : global::ProtoBuf.IExtensible
  {
    public Power() {}

    /// <summary>
    /// The setters store whatever they are given; nothing here keeps num within maxNum or keeps any
    /// value non-negative, so those limits belong to the code that fills this object.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    private int _maxNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxNum
    {
      get { return _maxNum; }
      set { _maxNum = value; }
    }

    /// <summary>
    /// Stored as a plain int with no unit conversion; a negative value would sign-extend to a
    /// ten-byte varint on the wire.
    /// </summary>
    private int _nexttime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nexttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nexttime
    {
      get { return _nexttime; }
      set { _nexttime = value; }
    }

    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    /// <summary>
    /// fall_times is tag 5; as with the other counters, a message that lacks it decodes to 0, the
    /// same as an explicit 0.
    /// </summary>
    private int _fall_times = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fall_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fall_times
    {
      get { return _fall_times; }
      set { _fall_times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
