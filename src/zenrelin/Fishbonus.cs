/*
 * Defines a Fishbonus row (an ID and itemlevel with a list of Item) and ResFishbonusList holding
 * those rows, for protobuf-net to read. The two ints go through EvalueInit wrappers' m_value, and
 * both lists are read-only fields that deserialization fills by Add.
 */
namespace zenrelin
{
  /// <summary>
  /// A reward of the fishing activity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Fishbonus")]
  public partial class Fishbonus : global::ProtoBuf.IExtensible
  {
    public Fishbonus() {}

    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// Required, so ID is written even at 0, and a row always carries field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private EvalueInit _itemlevel = new EvalueInit(0);
    /// <summary>
    /// itemlevel is kept as read; nothing here checks its range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemlevel
    {
      get { return _itemlevel.m_value; }
      set { _itemlevel.m_value = value; }
    }

    private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
    /// <summary>
    /// An empty item list writes no field 3; deserializing into an object that already has items
    /// appends the new ones after them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> item
    {
      get { return _item; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The Fishbonus table: one Fishbonus per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFishbonusList")]
  public partial class ResFishbonusList : global::ProtoBuf.IExtensible
  {
    public ResFishbonusList() {}

    private readonly global::System.Collections.Generic.List<Fishbonus> _list = new global::System.Collections.Generic.List<Fishbonus>();
    /// <summary>
    /// Each row read is appended; no order or uniqueness of ID is enforced here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Fishbonus> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
