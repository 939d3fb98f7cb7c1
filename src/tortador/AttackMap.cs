/*
 * Describes one entry of AttackCity.maps: a schedule value, boss hit points as a long, a status
 * code, the map id and an optional nested ChallengerInfo.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttackMap")]
  public partial class AttackMap : global::ProtoBuf.IExtensible
  {
    public AttackMap() {}

    private int _curr_schedule = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curr_schedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curr_schedule
    {
      get { return _curr_schedule; }
      set { _curr_schedule = value; }
    }
    /// <summary>
    /// A long, like AreaBossEnterItem.hp, so boss hit points past the int limit round-trip.
    /// </summary>
    private long _boss_hp = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long boss_hp
    {
      get { return _boss_hp; }
      set { _boss_hp = value; }
    }
    /// <summary>
    /// An int status code whose values this message does not define; 0 is both its default and what
    /// a reader gets when tag 3 is absent.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    /// <summary>
    /// Null until set, so a map read without tag 5 has no challenger; check for null before use.
    /// </summary>
    private global::tortador.ChallengerInfo _info = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.ChallengerInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
