/*
 * Holds a battle result record keyed by rid, a long, with kill, death and assist counts, rank and
 * score values, credit and vip values, and the fight time, all as optional varint fields tagged 1
 * to 12. BattleResultMember has the same twelve names but numbers them differently from tag 6 on,
 * so the two types cannot be swapped on the wire.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleResultInfo")]
  public partial class BattleResultInfo : global::ProtoBuf.IExtensible
  {
    public BattleResultInfo() {}

    /// <summary>
    /// A long, so ids beyond the int range keep all 64 bits; as a plain varint, any negative value
    /// takes ten bytes.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _assist = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"assist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int assist
    {
      get { return _assist; }
      set { _assist = value; }
    }
    private int _dead = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dead
    {
      get { return _dead; }
      set { _dead = value; }
    }
    private int _kill = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kill
    {
      get { return _kill; }
      set { _kill = value; }
    }
    /// <summary>
    /// Both rank_score and new_rank_score are carried, under tags 5 and 11. For example, 1200 and
    /// 1230 give a change of 30, a difference this message does not store itself.
    /// </summary>
    private int _rank_score = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_score
    {
      get { return _rank_score; }
      set { _rank_score = value; }
    }
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _new_rank = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"new_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_rank
    {
      get { return _new_rank; }
      set { _new_rank = value; }
    }
    private int _first_credit = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"first_credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int first_credit
    {
      get { return _first_credit; }
      set { _first_credit = value; }
    }
    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _add_credit = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"add_credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int add_credit
    {
      get { return _add_credit; }
      set { _add_credit = value; }
    }
    /// <summary>
    /// This is tag 11 here, but in BattleResultMember the same field is tag 6 and tag 11 is
    /// add_credit. A BattleResultMember payload parsed as this type would therefore put its
    /// add_credit into new_rank_score.
    /// </summary>
    private int _new_rank_score = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"new_rank_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int new_rank_score
    {
      get { return _new_rank_score; }
      set { _new_rank_score = value; }
    }
    /// <summary>
    /// Tags 1 to 5 and this tag 12 match BattleResultMember; only tags 6 to 11 differ.
    /// </summary>
    private int _fight_time = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"fight_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight_time
    {
      get { return _fight_time; }
      set { _fight_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
