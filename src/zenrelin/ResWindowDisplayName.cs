/*
 * Describes window display-name rows for protobuf-net. Each ResWindowDisplayName pairs an int ID
 * with two strings, and ResWindowDisplayNameList holds the rows under tag 1 in the order they were
 * read. All three row fields are required, so each is written even when it holds 0 or an empty
 * string.
 */
namespace zenrelin
{
  /// <summary>
  /// The shown name of a window.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWindowDisplayName")]
  public partial class ResWindowDisplayName : global::ProtoBuf.IExtensible
  {
    public ResWindowDisplayName() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// The field starts as "", so the getter returns no null until a caller assigns one. It is sent
    /// length-prefixed as UTF-8. For example, "ab" becomes 0x12 0x02 0x61 0x62, where
    /// (2&lt;&lt;3)|2 = 18 = 0x12 and the length is 2.
    /// </summary>
    private string _enumString = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"enumString", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string enumString
    {
      get { return _enumString; }
      set { _enumString = value; }
    }

    private string _displayName = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"displayName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string displayName
    {
      get { return _displayName; }
      set { _displayName = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResWindowDisplayName table: one ResWindowDisplayName per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWindowDisplayNameList")]
  public partial class ResWindowDisplayNameList : global::ProtoBuf.IExtensible
  {
    public ResWindowDisplayNameList() {}

    /// <summary>
    /// Rows keep the order they had in the data, and rows with the same ID are all kept side by
    /// side. Reading into a used list appends to it rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResWindowDisplayName> _list = new global::System.Collections.Generic.List<ResWindowDisplayName>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResWindowDisplayName> list
    {
      get { return _list; }
    }

    /// <summary>
    /// Tags this list does not declare are kept here between a read and a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
