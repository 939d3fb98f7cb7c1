/*
 * Equipment promotion level rows as protobuf-net contracts. ResEquipQualityList holds
 * ResEquipQuality rows, and each row has three required ints and a repeated cost list of Item
 * entries. Costs here use Item, not ResCostItem as in the constellation table, so the two tables'
 * cost lists are different types.
 */
namespace zenrelin
{
  /// <summary>
  /// An equipment promotion level: what it asks and costs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEquipQuality")]
  public partial class ResEquipQuality : global::ProtoBuf.IExtensible
  {
    public ResEquipQuality() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private EvalueInit _level = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }

    /// <summary>
    /// A raw int from the data; nothing here checks its range or sign.
    /// </summary>
    private EvalueInit _powerup = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"powerup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int powerup
    {
      get { return _powerup.m_value; }
      set { _powerup.m_value = value; }
    }

    /// <summary>
    /// Filled by appending during decoding. Every get returns the same Item list, so a caller that
    /// adds to it changes the row itself.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _cost = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(4, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> cost
    {
      get { return _cost; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResEquipQuality table: one ResEquipQuality per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEquipQualityList")]
  public partial class ResEquipQualityList : global::ProtoBuf.IExtensible
  {
    public ResEquipQualityList() {}

    /// <summary>
    /// Rows keep stream order; nothing sorts them by ID or level.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResEquipQuality> _list = new global::System.Collections.Generic.List<ResEquipQuality>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResEquipQuality> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
