/*
 * Describes one guild in a list as nine optional members on tags 1 to 9: name, id, level and
 * member_num, plus leader, leader_vip, leader_avatar, leader_name and leader_level. The two
 * strings start null and the seven ints start at zero; protobuf-net fills only the members present
 * on the wire.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildListItem")]
  public partial class GuildListItem : global::ProtoBuf.IExtensible
  {
    public GuildListItem() {}

    /// <summary>
    /// A null name is not written, so a guild sent without a name comes back with name null, not
    /// empty, unlike the names of GuildFightRankItem.
    /// </summary>
    private string _name = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _leader_vip = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leader_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leader_vip
    {
      get { return _leader_vip; }
      set { _leader_vip = value; }
    }
    private int _leader_avatar = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leader_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leader_avatar
    {
      get { return _leader_avatar; }
      set { _leader_avatar = value; }
    }
    private string _leader_name = default(string);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string leader_name
    {
      get { return _leader_name; }
      set { _leader_name = value; }
    }
    /// <summary>
    /// member_num is stored as sent; it is not counted from any member list in this class.
    /// </summary>
    private int _member_num = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int member_num
    {
      get { return _member_num; }
      set { _member_num = value; }
    }
    /// <summary>
    /// leader is an int on tag 8, separate from leader_name on tag 6; nothing here keeps the two in
    /// step.
    /// </summary>
    private int _leader = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leader
    {
      get { return _leader; }
      set { _leader = value; }
    }
    private int _leader_level = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"leader_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leader_level
    {
      get { return _leader_level; }
      set { _leader_level = value; }
    }
    /// <summary>
    /// Holds any tag this class does not declare, created only when one is met or asked for.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
