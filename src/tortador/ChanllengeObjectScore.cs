/*
 * Protobuf-net message with a 64-bit rid and seven 32-bit counters under tags 1 to 8. Its
 * kill_num, dead_num, assist_num and score use tags 5 to 8, whereas ChanllengeObject puts the same
 * names under tags 2 to 5. So the two types cannot be decoded as each other: bytes from a
 * ChanllengeObject with kill_num 3 would land here in acc_dead as 3. All fields are optional
 * varints that start at zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChanllengeObjectScore")]
  public partial class ChanllengeObjectScore : global::ProtoBuf.IExtensible
  {
    public ChanllengeObjectScore() {}

    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// acc_dead, combo_kill and acc_kill take tags 2 to 4 and have no counterpart in
    /// ChanllengeObject. Nothing here relates them to kill_num or dead_num, so any totals are
    /// whatever the sender put in.
    /// </summary>
    private int _acc_dead = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"acc_dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int acc_dead
    {
      get { return _acc_dead; }
      set { _acc_dead = value; }
    }
    private int _combo_kill = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"combo_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int combo_kill
    {
      get { return _combo_kill; }
      set { _combo_kill = value; }
    }
    private int _acc_kill = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"acc_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int acc_kill
    {
      get { return _acc_kill; }
      set { _acc_kill = value; }
    }
    private int _kill_num = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kill_num
    {
      get { return _kill_num; }
      set { _kill_num = value; }
    }
    private int _dead_num = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dead_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dead_num
    {
      get { return _dead_num; }
      set { _dead_num = value; }
    }
    private int _assist_num = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"assist_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int assist_num
    {
      get { return _assist_num; }
      set { _assist_num = value; }
    }
    /// <summary>
    /// Negative scores are allowed by the type, but each costs ten bytes on the wire because
    /// TwosComplement sign-extends them to 64 bits.
    /// </summary>
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
