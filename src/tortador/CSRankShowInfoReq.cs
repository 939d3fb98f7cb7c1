/*
 * Carries three ints: rank_page at tag 1, rank_type at tag 2 and num_per_page at tag 3. Each is a
 * plain varint and is omitted when 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRankShowInfoReq")]
  public partial class CSRankShowInfoReq : global::ProtoBuf.IExtensible
  {
    public CSRankShowInfoReq() {}

    /// <summary>
    /// A rank_page of 1 encodes as 0x08 0x01. A rank_page of 0 produces no bytes at all, so a
    /// missing field reads back as 0.
    /// </summary>
    private int _rank_page = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_page
    {
      get { return _rank_page; }
      set { _rank_page = value; }
    }
    private int _rank_type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }
    /// <summary>
    /// The tag-3 key is (3 &lt;&lt; 3) | 0 = 24. A num_per_page of 20 is therefore written as 0x18
    /// 0x14.
    /// </summary>
    private int _num_per_page = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num_per_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num_per_page
    {
      get { return _num_per_page; }
      set { _num_per_page = value; }
    }
    /// <summary>
    /// Keeps unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
