/*
 * Protobuf-net message with seven int fields and one repeated string list, names, which sits under
 * tag 6 between them. The ints are prosperity, yesterday_prosperity, yesterday_level, make_times,
 * basic_synthetic_num, reward_times and last_reward_time. Every int defaults to zero and is
 * omitted when zero. Tag numbers run 1 to 8 with no gaps.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryMainPalaceInfoRsp")]
  public partial class SCCountryMainPalaceInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _prosperity = default(int);
    /// <summary>
    /// Varint encoding of an int: a prosperity of 100 takes one byte, 1000 takes two, and a
    /// negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"prosperity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int prosperity
    {
      get { return _prosperity; }
      set { _prosperity = value; }
    }

    private int _yesterday_prosperity = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"yesterday_prosperity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int yesterday_prosperity
    {
      get { return _yesterday_prosperity; }
      set { _yesterday_prosperity = value; }
    }

    private int _yesterday_level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"yesterday_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int yesterday_level
    {
      get { return _yesterday_level; }
      set { _yesterday_level = value; }
    }

    private int _make_times = default(int);
    /// <summary>
    /// make_times also appears as tag 2 in SCCountryWorkshopComposeRsp and tag 1 in
    /// SCCountryWorkshopRsp. The tag number differs per message, so each payload must be read with
    /// its own class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"make_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int make_times
    {
      get { return _make_times; }
      set { _make_times = value; }
    }

    private int _basic_synthetic_num = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"basic_synthetic_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int basic_synthetic_num
    {
      get { return _basic_synthetic_num; }
      set { _basic_synthetic_num = value; }
    }

    private global::System.Collections.Generic.List<string> _names = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// Each string becomes its own tag 6 entry. names ["a","b"] writes two length-prefixed records,
    /// and decoding appends them to this get-only list in the same order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"names", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> names
    {
      get { return _names; }
    }

    private int _reward_times = default(int);
    /// <summary>
    /// reward_times is read by its tag 7 wherever it appears in the stream, not by its position
    /// after the list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reward_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward_times
    {
      get { return _reward_times; }
      set { _reward_times = value; }
    }

    private int _last_reward_time = default(int);
    /// <summary>
    /// last_reward_time is independent of reward_times, and zero in either one is left off the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"last_reward_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_reward_time
    {
      get { return _last_reward_time; }
      set { _last_reward_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
