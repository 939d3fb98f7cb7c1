/*
 * A protobuf key of two required ints, suitID and sort, each kept in an EvalueInit wrapper, with
 * value equality so that two instances holding the same pair match as dictionary keys.
 */
namespace zenrelin
{
  /// <summary>
  /// Key of the rune set table: the set and the place of the bonus in it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FuWenTaoZhuangID")]
  public partial class FuWenTaoZhuangID : global::ProtoBuf.IExtensible
  {
    public FuWenTaoZhuangID() {}

    /// <summary>
    /// Sets through the properties, so the values land in the wrappers' m_value.
    /// </summary>
    public FuWenTaoZhuangID(int suitID_, int sort_)
    {
      suitID = suitID_;
      sort = sort_;
    }

    private EvalueInit _suitID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"suitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int suitID
    {
      get { return _suitID.m_value; }
      set { _suitID.m_value = value; }
    }

    private EvalueInit _sort = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sort
    {
      get { return _sort.m_value; }
      set { _sort.m_value = value; }
    }

    /// <summary>Equal keys (same values) find the same row.</summary>
    public override int GetHashCode()
    {
      // Int32 hashes to its own value, so suitID 5 with sort 2 gives 5 ^ 62 = 59, while suitID 2
      // with sort 5 gives 2 ^ 155 = 153; the factor 31 keeps swapped pairs apart.
      return suitID.GetHashCode() ^ (sort.GetHashCode() * 31);
    }

    public bool Equals(FuWenTaoZhuangID obj)
    {
      // A null argument gives false, and both fields must match. The setters stay public, so a key
      // changed after it is stored in a hash table is no longer found.
      return (obj != null) && obj.suitID == suitID && obj.sort == sort;
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as FuWenTaoZhuangID);
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
