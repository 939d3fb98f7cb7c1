/*
 * Protobuf message gathering a unit's state: nested DetailInfo, Opponent,
 * SCActivityViewEnterNotify, AreaObject and Possition messages, a repeated BattleStatus list, and
 * scalar fields for team, name, hide time, id, hit points, readiness and index. The nested members
 * start null and are only filled when their field is present, so readers must null-check each one.
 * The scalars are omitted when they equal their declared default.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitDetailInfo")]
  public partial class UnitDetailInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field 1 is a length-prefixed nested message. It stays null when the message lacks it, and a
    /// null value is not written.
    /// </summary>
    private DetailInfo _detailInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DetailInfo detailInfo
    {
      get { return _detailInfo; }
      set { _detailInfo = value; }
    }

    /// <summary>
    /// Fields 2, 7, 9 and 12 follow the same rule: null by default, and written only when set.
    /// </summary>
    private Opponent _basicInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Opponent basicInfo
    {
      get { return _basicInfo; }
      set { _basicInfo = value; }
    }

    private int _team = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int team
    {
      get { return _team; }
      set { _team = value; }
    }

    /// <summary>
    /// Repeated field 4. The list exists from construction and has no setter, and decoded
    /// BattleStatus items are appended to it in wire order.
    /// </summary>
    private global::System.Collections.Generic.List<BattleStatus> _status = new global::System.Collections.Generic.List<BattleStatus>();
    [global::ProtoBuf.ProtoMember(4, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleStatus> status
    {
      get { return _status; }
    }

    /// <summary>
    /// Starts as "" rather than null, so reading a message without field 5 yields an empty string.
    /// Because DefaultValue is "", an empty name is not written either.
    /// </summary>
    private string _zname = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"zname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zname
    {
      get { return _zname; }
      set { _zname = value; }
    }

    private int _hide_time = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hide_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hide_time
    {
      get { return _hide_time; }
      set { _hide_time = value; }
    }

    private SCActivityViewEnterNotify _model = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SCActivityViewEnterNotify model
    {
      get { return _model; }
      set { _model = value; }
    }

    /// <summary>
    /// A 64-bit varint, unlike the int rid in card_tang, so moving a value from here into that
    /// field needs a narrowing cast.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private AreaObject _areaInfo = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"areaInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AreaObject areaInfo
    {
      get { return _areaInfo; }
      set { _areaInfo = value; }
    }

    /// <summary>
    /// max_hp and hp are separate 64-bit fields. Nothing here keeps hp at or below max_hp, and each
    /// is stored as given.
    /// </summary>
    private long _max_hp = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }

    private long _hp = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    private Possition _pos = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Possition pos
    {
      get { return _pos; }
      set { _pos = value; }
    }

    /// <summary>
    /// Bool field 13 goes on the wire as varint 1 when true. false matches the default and is left
    /// out.
    /// </summary>
    private bool _is_ready = default(bool);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"is_ready", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_ready
    {
      get { return _is_ready; }
      set { _is_ready = value; }
    }

    /// <summary>
    /// Field 14 is the last member. A new field would need an unused number from 15 up so that
    /// older readers skip it.
    /// </summary>
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }

    /// <summary>
    /// Keeps unknown fields for a lossless round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
