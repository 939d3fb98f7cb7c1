/*
 * Defines a protobuf-net message of five optional scalars: ints at tags 1, 2 and 5, a bool at tag
 * 3 and a 64-bit integer at tag 4. SCEscortInfo nests it at its tag 1. Each field is skipped while
 * at its type default, so an all-default instance writes zero bytes, and its parent then writes
 * only key 0x0A with length 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEscortUserInfo")]
  public partial class SCEscortUserInfo : global::ProtoBuf.IExtensible
  {
    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }

    private int _hp = default(int);
    /// <summary>
    /// Varint under key 0x10; a negative value takes ten payload bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    private bool _is_safe = default(bool);
    /// <summary>
    /// Bool under key 0x18, written as 01 only when true; false is never written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_safe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_safe
    {
      get { return _is_safe; }
      set { _is_safe = value; }
    }

    private long _start_time = default(long);
    /// <summary>
    /// 64-bit varint under key 0x20; 0 is skipped, so an unset value and an explicit 0 read back
    /// alike.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }

    private int _car_id = default(int);
    /// <summary>
    /// Tag 5 with key byte 0x28, the same field name as tag 1 of SCEscortHPNotity.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"car_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int car_id
    {
      get { return _car_id; }
      set { _car_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
