/*
 * Defines a FishTask row of eight fields and ResFishTaskList holding those rows, for protobuf-net
 * to read. The four ints go through EvalueInit wrappers' m_value, the three strings are plain
 * fields, and the item list is a fixed list that reading adds to. Tags run 1 to 8 in declaration
 * order with the list at 7, and each property must keep its tag for existing data to load into the
 * same property.
 */
namespace zenrelin
{
  /// <summary>
  /// A fish of the fishing activity: what catching it asks and gives.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FishTask")]
  public partial class FishTask : global::ProtoBuf.IExtensible
  {
    public FishTask() {}

    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// Every scalar here is required, so each is written even at 0 or empty; only the item list can
    /// be absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _fishicon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"fishicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fishicon
    {
      get { return _fishicon; }
      set { _fishicon = value; }
    }

    private EvalueInit _quality = new EvalueInit(0);
    /// <summary>
    /// quality, num and itemid follow the same pattern as ID: a wrapper made once with 0 whose
    /// m_value the property reads and sets.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }

    private EvalueInit _num = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }

    private EvalueInit _itemid = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid.m_value; }
      set { _itemid.m_value = value; }
    }

    /// <summary>
    /// An empty list writes no field 7, and reading into an already filled object appends to it
    /// rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(7, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> item
    {
      get { return _item; }
    }

    private string _Describe = "";
    /// <summary>
    /// Describe is the last tag, 8; it is required like the other strings and so is always written,
    /// empty or not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Describe
    {
      get { return _Describe; }
      set { _Describe = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The FishTask table: one FishTask per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFishTaskList")]
  public partial class ResFishTaskList : global::ProtoBuf.IExtensible
  {
    public ResFishTaskList() {}

    private readonly global::System.Collections.Generic.List<FishTask> _list = new global::System.Collections.Generic.List<FishTask>();
    /// <summary>
    /// Rows are added in the order they arrive; duplicate IDs are not merged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FishTask> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
