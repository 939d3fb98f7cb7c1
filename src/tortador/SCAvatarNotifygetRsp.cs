/*
 * Notifies a single avatar change with an id, a time, two flags (is_wear and is_active) and an int
 * timeown, under protobuf-net field numbers 1 to 5. Fields left at 0 or false are not written, and
 * a reader then sees those defaults. timeown is a single int here, while SCAvatarGetRsp has a list
 * with the same name.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAvatarNotifygetRsp")]
  public partial class SCAvatarNotifygetRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An id of 0 is omitted, so a receiver reads 0 both when it is sent and when it is missing.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    /// <summary>
    /// Each flag is written as a varint 1 only when true. When it is false no bytes are sent and
    /// the reader sees false.
    /// </summary>
    private bool _is_wear = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_wear", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_wear
    {
      get { return _is_wear; }
      set { _is_wear = value; }
    }

    /// <summary>
    /// is_active and is_wear are independent fields. Nothing here stops both from being true or
    /// both false.
    /// </summary>
    private bool _is_active = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_active
    {
      get { return _is_active; }
      set { _is_active = value; }
    }

    /// <summary>
    /// timeown is an int varint, and any negative value takes ten bytes.
    /// </summary>
    private int _timeown = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"timeown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeown
    {
      get { return _timeown; }
      set { _timeown = value; }
    }

    /// <summary>
    /// Unknown fields read from the wire are kept here for the next write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
