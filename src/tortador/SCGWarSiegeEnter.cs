/*
 * Carries six optional numbers for SCGWarSiegeEnter: the 64-bit boss_hp and win_time at tags 1 and
 * 2, and the integers guild_inspire, dead_time, relive_times and screen at tags 3 to 6. Each
 * defaults to 0 and is omitted when 0, so a reader cannot tell a zero from a missing field.
 * Unrecognised tags are preserved in the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeEnter")]
  public partial class SCGWarSiegeEnter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stored as a long, so values past the int range round-trip intact; a value of 1,000,000 takes
    /// the key byte plus three varint bytes.
    /// </summary>
    private long _boss_hp = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long boss_hp
    {
      get { return _boss_hp; }
      set { _boss_hp = value; }
    }

    private long _win_time = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"win_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long win_time
    {
      get { return _win_time; }
      set { _win_time = value; }
    }

    private int _guild_inspire = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_inspire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_inspire
    {
      get { return _guild_inspire; }
      set { _guild_inspire = value; }
    }

    /// <summary>
    /// A negative dead_time, like any negative TwosComplement int in this class, is sign-extended
    /// to 64 bits and costs ten value bytes after the key.
    /// </summary>
    private int _dead_time = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dead_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dead_time
    {
      get { return _dead_time; }
      set { _dead_time = value; }
    }

    private int _relive_times = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"relive_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relive_times
    {
      get { return _relive_times; }
      set { _relive_times = value; }
    }

    /// <summary>
    /// Tag 6 with the varint wire type gives the key byte 0x30.
    /// </summary>
    private int _screen = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"screen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int screen
    {
      get { return _screen; }
      set { _screen = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
