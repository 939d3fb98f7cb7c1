/*
 * Holds one line of the vote ranking: role id, rank, vote count, an integer name, vip and avatar.
 * protobuf-net reads and writes it, and KingElectVoteItem holds a list of these.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KingVoteRankItem")]
  public partial class KingVoteRankItem : global::ProtoBuf.IExtensible
  {
    public KingVoteRankItem() {}

    /// <summary>
    /// rid is a long varint. Values up to 127 take one byte, and 128 needs two bytes (0x80 0x01).
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// The type allows negative vote counts, but each one costs ten bytes in TwosComplement form.
    /// </summary>
    private int _votes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"votes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int votes
    {
      get { return _votes; }
      set { _votes = value; }
    }
    /// <summary>
    /// Like KingElectVoteItem.name, this name is an int, so no text is carried for it.
    /// </summary>
    private int _name = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// Stores fields with unknown numbers from the stream so they are not lost when the message is
    /// written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
