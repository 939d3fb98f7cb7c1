/*
 * Describes one entry as a protobuf message: integers id, adv_level, star_level, jiang_type and
 * jiang_adv, plus a repeated list of equipinfo in field 4. The integer properties are plain
 * wrappers with no range checks, while equips is created with the object and exposed only through
 * a getter.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardInfo_one")]
  public partial class CardInfo_one : global::ProtoBuf.IExtensible
  {
    public CardInfo_one() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _adv_level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"adv_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int adv_level
    {
      get { return _adv_level; }
      set { _adv_level = value; }
    }
    private int _star_level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star_level
    {
      get { return _star_level; }
      set { _star_level = value; }
    }
    /// <summary>
    /// The list is never null and cannot be replaced; reading a message adds each equipinfo to it,
    /// so reusing an instance for a second read appends instead of replacing. An empty list writes
    /// nothing to the stream.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.equipinfo> _equips = new global::System.Collections.Generic.List<global::tortador.equipinfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.equipinfo> equips
    {
      get { return _equips; }
    }
    /// <summary>
    /// Field numbers 5 and 6 follow the list's field 4; changing any number would stop peers that
    /// use these numbers from reading the fields.
    /// </summary>
    private int _jiang_type = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"jiang_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int jiang_type
    {
      get { return _jiang_type; }
      set { _jiang_type = value; }
    }
    private int _jiang_adv = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"jiang_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int jiang_adv
    {
      get { return _jiang_adv; }
      set { _jiang_adv = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
