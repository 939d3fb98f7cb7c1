/*
 * Models world-boss prize rows for protobuf-net in three nested levels. ResWorldBossPrizeList
 * holds the rows under tag 1. Each ResWorldBossPrize holds an int ID and, under tag 2, a list of
 * ResWorldBossPrizeItem. Each item holds an int id and an int num. An item's bytes sit inside its
 * prize's message, which sits inside the list's. The lists are filled by adding to the instances
 * their getters return.
 */
namespace zenrelin
{
  /// <summary>
  /// The world boss prize of a rank.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWorldBossPrize")]
  public partial class ResWorldBossPrize : global::ProtoBuf.IExtensible
  {
    public ResWorldBossPrize() {}

    /// <summary>
    /// ID is written even at 0 because IsRequired is set. TwosComplement makes it a plain varint,
    /// so a negative ID costs ten bytes.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// A prize with no items writes no tag 2 at all. It reads back as this empty list, not as null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResWorldBossPrizeItem> _prize = new global::System.Collections.Generic.List<ResWorldBossPrizeItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"prize", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResWorldBossPrizeItem> prize
    {
      get { return _prize; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResWorldBossPrize table: one ResWorldBossPrize per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWorldBossPrizeList")]
  public partial class ResWorldBossPrizeList : global::ProtoBuf.IExtensible
  {
    public ResWorldBossPrizeList() {}

    private readonly global::System.Collections.Generic.List<ResWorldBossPrize> _list = new global::System.Collections.Generic.List<ResWorldBossPrize>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResWorldBossPrize> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An item of a world boss prize.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWorldBossPrizeItem")]
  public partial class ResWorldBossPrizeItem : global::ProtoBuf.IExtensible
  {
    public ResWorldBossPrizeItem() {}

    /// <summary>
    /// The lower-case id is the item's own field 1, apart from its prize's ID. Both are held in an
    /// EvalueInit and reached through m_value.
    /// </summary>
    private EvalueInit _id = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    /// <summary>
    /// num is written even at 0. For example, num 3 encodes as 0x10 0x03, where (2&lt;&lt;3)|0 = 16
    /// = 0x10, then the varint 3.
    /// </summary>
    private EvalueInit _num = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }

    /// <summary>
    /// Unknown tags of an item are kept here, so reading an item and writing it back keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
