/*
 * Defines the protobuf-net messages for the banned chat word table. Each row pairs an integer ID
 * with the word text. ResBannedChatWordsList holds every row, so a whole table is read with one
 * deserialize call that fills its list through the getter.
 */
namespace zenrelin
{
  /// <summary>
  /// A word chat messages may not hold.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBannedChatWordsItem")]
  public partial class ResBannedChatWordsItem : global::ProtoBuf.IExtensible
  {
    public ResBannedChatWordsItem() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private string _content = "";
    /// <summary>
    /// Tag 2; protobuf-net writes a string as length-prefixed UTF-8 text.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }

    /// <summary>
    /// Keeps fields whose tags this class does not declare, so a row that is read and written again
    /// still carries them; GetExtensionObject creates this store only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResBannedChatWordsItem table: one ResBannedChatWordsItem per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBannedChatWordsList")]
  public partial class ResBannedChatWordsList : global::ProtoBuf.IExtensible
  {
    public ResBannedChatWordsList() {}

    /// <summary>
    /// Readonly and get-only, so it is never null: protobuf-net adds each decoded row to this same
    /// list, and callers add or remove rows in place rather than assigning a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResBannedChatWordsItem> _list = new global::System.Collections.Generic.List<ResBannedChatWordsItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResBannedChatWordsItem> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
