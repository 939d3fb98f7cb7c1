/*
 * Reports mapID, a long boss_hp and two floats, curr_map_schedule and curr_city_schedule, under
 * tags 1 to 4. The floats use fixed 4-byte encoding and the integers use varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldSchedulePushRsp")]
  public partial class SCGuildPworldSchedulePushRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Skipped when 0, so a mapID of 0 cannot be told apart from a missing one.
    /// </summary>
    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }

    /// <summary>
    /// FixedSize always takes 4 bytes plus the key, whatever the value. The default of 0.0 is left
    /// out.
    /// </summary>
    private float _curr_map_schedule = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curr_map_schedule", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float curr_map_schedule
    {
      get { return _curr_map_schedule; }
      set { _curr_map_schedule = value; }
    }

    /// <summary>
    /// Declared as long, so values beyond the int range fit. A negative value still takes ten bytes
    /// as a varint.
    /// </summary>
    private long _boss_hp = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long boss_hp
    {
      get { return _boss_hp; }
      set { _boss_hp = value; }
    }

    /// <summary>
    /// Encoded like curr_map_schedule but under tag 4. Swapping the two tags would silently swap
    /// the two values for the receiver.
    /// </summary>
    private float _curr_city_schedule = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curr_city_schedule", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float curr_city_schedule
    {
      get { return _curr_city_schedule; }
      set { _curr_city_schedule = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
