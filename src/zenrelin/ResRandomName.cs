/*
 * Holds one name-part row and the list that carries the whole table, both as protobuf-net
 * contracts. Only ID is required; name and part are optional, and part is a plain int field rather
 * than a holder.
 */
namespace zenrelin
{
  /// <summary>
  /// A part of the random role names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRandomName")]
  public partial class ResRandomName : global::ProtoBuf.IExtensible
  {
    public ResRandomName() {}

    /// <summary>
    /// ID starts at 0 in its holder and, being required, is written even when 0.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private string _name = "";
    /// <summary>
    /// IsRequired false allows name to be absent from a stream, in which case it keeps its
    /// initializer value, the empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    // The kind of part (e.g. family name, given name); a name takes one part of each kind in order.
    private int _part = 0;
    /// <summary>
    /// Optional int at tag 3; when it is missing from the stream the field stays 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"part", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int part
    {
      get { return _part; }
      set { _part = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResRandomName table: one ResRandomName per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRandomNameList")]
  public partial class ResRandomNameList : global::ProtoBuf.IExtensible
  {
    public ResRandomNameList() {}

    /// <summary>
    /// readonly list filled in place on read, so the table is never null and keeps stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResRandomName> _list = new global::System.Collections.Generic.List<ResRandomName>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResRandomName> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
