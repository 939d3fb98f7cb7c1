/*
 * Declares a protobuf-net message with two floats, curr_map_schedule and curr_city_schedule, a
 * long, curr_boss_hp, and repeated lists of CSItem and GuildPworldMapRewardItem.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldFinishRsp")]
  public partial class SCGuildPworldFinishRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stored as a 4-byte fixed32 because of FixedSize. The default of 0.0 is not transmitted.
    /// </summary>
    private float _curr_map_schedule = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curr_map_schedule", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float curr_map_schedule
    {
      get { return _curr_map_schedule; }
      set { _curr_map_schedule = value; }
    }

    /// <summary>
    /// Filled by appending each decoded CSItem. Callers share this list by reference through the
    /// getter, so their changes affect what gets serialized.
    /// </summary>
    private global::System.Collections.Generic.List<CSItem> _dropItems = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"dropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> dropItems
    {
      get { return _dropItems; }
    }

    /// <summary>
    /// Independent of dropItems: the two lists are written under separate tags, 2 and 3, and may
    /// have different lengths.
    /// </summary>
    private global::System.Collections.Generic.List<GuildPworldMapRewardItem> _mapRewardItems = new global::System.Collections.Generic.List<GuildPworldMapRewardItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mapRewardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildPworldMapRewardItem> mapRewardItems
    {
      get { return _mapRewardItems; }
    }

    /// <summary>
    /// Encoded the same way as curr_map_schedule but under tag 4.
    /// </summary>
    private float _curr_city_schedule = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curr_city_schedule", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float curr_city_schedule
    {
      get { return _curr_city_schedule; }
      set { _curr_city_schedule = value; }
    }

    /// <summary>
    /// A 64-bit varint, so a negative value takes ten bytes. Zero is left out, so the reader sees a
    /// missing hp and a zero hp the same way.
    /// </summary>
    private long _curr_boss_hp = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"curr_boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long curr_boss_hp
    {
      get { return _curr_boss_hp; }
      set { _curr_boss_hp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
