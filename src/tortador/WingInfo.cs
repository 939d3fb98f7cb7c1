/*
 * Protobuf message with three int fields, use, lev and adv, and a bool hide, under numbers 1 to 4.
 * Each is a varint and is skipped when it equals its default, so a WingInfo with all zeros and
 * false encodes to zero bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WingInfo")]
  public partial class WingInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// use is an int, not a bool, so any value, negative ones included, round-trips as given.
    /// </summary>
    private int _use = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"use", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int use
    {
      get { return _use; }
      set { _use = value; }
    }

    private int _lev = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }

    private int _adv = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int adv
    {
      get { return _adv; }
      set { _adv = value; }
    }

    /// <summary>
    /// Sent as varint 1 only when true. Absence reads back as false.
    /// </summary>
    private bool _hide = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hide
    {
      get { return _hide; }
      set { _hide = value; }
    }

    /// <summary>
    /// Unknown fields are kept here between reads and writes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
