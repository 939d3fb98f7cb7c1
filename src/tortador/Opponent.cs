/*
 * Carries an opponent's summary for protobuf-net: name and guildName strings plus six integer
 * fields, under tags 1 through 8 in declaration order. Each int is a varint, so a value below 128
 * costs one byte after its one-byte key, while a negative value sign-extends to ten bytes. Absent
 * fields decode to zero or null.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Opponent")]
  public partial class Opponent : global::ProtoBuf.IExtensible
  {
    public Opponent() {}

    /// <summary>
    /// Null by default; a null string is not written, and a message without tag 1 leaves it null.
    /// </summary>
    private string _name = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Tag 4 is what identifies this field on the wire; renumbering it makes data already encoded
    /// with tag 4 land in extensionObject instead of here.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _avtar = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"avtar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avtar
    {
      get { return _avtar; }
      set { _avtar = value; }
    }
    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private string _guildName = default(string);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    /// <summary>
    /// Holds fields with tags this class does not declare, so they are written back out when the
    /// message is encoded again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
