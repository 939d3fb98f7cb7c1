/*
 * Composite key of the country war award table, made of type, level, id and index. Value equality
 * lets two keys decoded or built apart compare equal and hash alike. The two-argument constructor
 * sets only type and level, which leaves id and index at 0.
 */
namespace zenrelin
{
  /// <summary>
  /// Key of the country war award table.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCWarAwardID")]
  public partial class ResCWarAwardID : global::ProtoBuf.IExtensible
  {
    public ResCWarAwardID() {}

    public ResCWarAwardID(uint type_, int level_)
    {
      type = type_;
      level = level_;
    }

    /// <summary>
    /// The key fields can be set; changing one while the key sits in a hash-based collection
    /// changes its hash, and the entry can then no longer be found.
    /// </summary>
    private uint _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }

    private EvalueInit _level = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }

    private EvalueInit _id = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    private EvalueInit _index = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index.m_value; }
      set { _index.m_value = value; }
    }

    /// <summary>Equal keys (same values) find the same row.</summary>
    public override int GetHashCode()
    {
      // Folds the four fields with powers of 31 (31, 961 = 31², 29791 = 31³) and XOR, and products
      // wrap on overflow unless checked arithmetic is on. Example: type 1, level 2, id 3, index 0
      // gives 1 ^ 62 ^ 2883 ^ 0 = 2940.
      return type.GetHashCode() ^ (level.GetHashCode() * 31) ^ (id.GetHashCode() * 961) ^ (index.GetHashCode() * 29791);
    }

    public bool Equals(ResCWarAwardID obj)
    {
      // False for null; true only when all four fields match, the same fields GetHashCode reads,
      // so equal keys always hash equal.
      return (obj != null) && obj.type == type && obj.level == level && obj.id == id && obj.index == index;
    }

    public override bool Equals(object obj)
    {
      // A non-key object becomes null through as and so compares unequal.
      return Equals(obj as ResCWarAwardID);
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
