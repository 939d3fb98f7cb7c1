/*
 * Contracts for mail text rows: ResEmailList holds the ResEmailItem rows. The strings are ordinary
 * fields, while the ID and the day count go through EvalueInit like the other tables.
 */
namespace zenrelin
{
  /// <summary>
  /// The text of a system mail: its sender, title and body, and how many days it stays.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEmailItem")]
  public partial class ResEmailItem : global::ProtoBuf.IExtensible
  {
    public ResEmailItem() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// Starts as "" so a fresh row never returns null, but the setter accepts null and nothing here
    /// guards against it. Strings go on the wire as UTF-8 with a length prefix.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _title = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }

    private string _content = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }

    /// <summary>
    /// A raw int. 0 is both the default and a valid written value, and nothing here checks for
    /// negatives.
    /// </summary>
    private EvalueInit _day = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day
    {
      get { return _day.m_value; }
      set { _day.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResEmailItem table: one ResEmailItem per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEmailList")]
  public partial class ResEmailList : global::ProtoBuf.IExtensible
  {
    public ResEmailList() {}

    /// <summary>
    /// The list is get-only, so protobuf-net appends decoded rows here. An empty table writes no
    /// field 1 at all and decodes to an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResEmailItem> _list = new global::System.Collections.Generic.List<ResEmailItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResEmailItem> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
