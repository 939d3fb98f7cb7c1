/*
 * Protobuf message describing one entry: an int rid, a string name, int level and avatar_id, a
 * float get_sec_time, and int tang_type and rank, under numbers 1 to 7. None of the properties has
 * a DefaultValue attribute. name starts as null, not "".
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"card_tang")]
  public partial class card_tang : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Needed by protobuf-net to create the object before filling its fields.
    /// </summary>
    public card_tang() {}

    /// <summary>
    /// An int rid here, while UnitDetailInfo.rid is a long, so copying from there needs an explicit
    /// narrowing cast.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Starts null. A message lacking field 2 leaves it null, so string operations on it need a
    /// null check.
    /// </summary>
    private string _name = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _avatar_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"avatar_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar_id
    {
      get { return _avatar_id; }
      set { _avatar_id = value; }
    }
    /// <summary>
    /// A float sent FixedSize, taking a key byte plus four bytes. A float holds only about seven
    /// significant digits, so large second counts lose precision.
    /// </summary>
    private float _get_sec_time = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"get_sec_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float get_sec_time
    {
      get { return _get_sec_time; }
      set { _get_sec_time = value; }
    }
    private int _tang_type = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tang_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tang_type
    {
      get { return _tang_type; }
      set { _tang_type = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Keeps unknown fields so they are written back out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
