/*
 * Protobuf-net message with three int fields at tags 1 to 3: type, times and cd. Each defaults to
 * zero, and unknown tags go to an extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Experience find-back times of one activity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindExpTimes")]
  public partial class FindExpTimes : global::ProtoBuf.IExtensible
  {
    public FindExpTimes() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// A zero value for times is omitted when writing and reads back as zero when absent. A value
    /// such as 5 encodes as one byte after its one-byte key.
    /// </summary>
    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    /// <summary>
    /// cd follows the same zero-default rule. Any int, including a negative one, round-trips, and a
    /// negative value takes ten bytes.
    /// </summary>
    private int _cd = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cd
    {
      get { return _cd; }
      set { _cd = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
