/*
 * Describes one friend entry as a protobuf-net message with ten optional members, tags 1 to 10,
 * each a private field behind a plain get/set property. Eight are ints written as two's complement
 * varints and two are strings written length-prefixed. A caller sets the properties and hands the
 * object to the serializer, or reads them after deserializing.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendInfo")]
  public partial class FriendInfo : global::ProtoBuf.IExtensible
  {
    public FriendInfo() {}

    /// <summary>
    /// Zero is both the starting value and, under protobuf-net's default model, the value left off
    /// the wire, so an absent is_online and a sent zero read back the same.
    /// </summary>
    private int _is_online = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_online
    {
      get { return _is_online; }
      set { _is_online = value; }
    }
    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Starts as null and a null string is not written, so a friend sent without a name comes back
    /// with name null rather than empty.
    /// </summary>
    private string _name = default(string);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private string _gname = default(string);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string gname
    {
      get { return _gname; }
      set { _gname = value; }
    }
    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _gid = default(int);
    /// <summary>
    /// Tag 10 still takes a one-byte key: (10 &lt;&lt; 3) | 0 is 80, below the 128 that would need
    /// a second varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
