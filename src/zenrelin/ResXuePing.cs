/*
 * Defines potion rows for protobuf-net. ResXuePing carries seven required ints under tags 1 to 7
 * and two required strings under tags 8 and 9, and ResXuePingList holds the rows under tag 1. Each
 * int sits in its own EvalueInit and is read and written only through that field's m_value, so the
 * properties are the only access to it. Since every field is required, a row writes all nine tags
 * even when they hold 0 or an empty string.
 */
namespace zenrelin
{
  /// <summary>
  /// A potion of the auto medicine.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResXuePing")]
  public partial class ResXuePing : global::ProtoBuf.IExtensible
  {
    public ResXuePing() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// The tag numbers, not the property names, tie the bytes to fields. Swapping the tags of level
    /// and index would make existing data load its level values into index.
    /// </summary>
    private EvalueInit _level = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }

    private EvalueInit _index = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index.m_value; }
      set { _index.m_value = value; }
    }

    private EvalueInit _buygold = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"buygold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buygold
    {
      get { return _buygold.m_value; }
      set { _buygold.m_value = value; }
    }

    /// <summary>
    /// Tag 5 with the value 30 encodes as 0x28 0x1E: (5&lt;&lt;3)|0 = 40 = 0x28, then the varint 30
    /// = 0x1E.
    /// </summary>
    private EvalueInit _CD = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"CD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CD
    {
      get { return _CD.m_value; }
      set { _CD.m_value = value; }
    }

    private EvalueInit _BuffID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"BuffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuffID
    {
      get { return _BuffID.m_value; }
      set { _BuffID.m_value = value; }
    }

    private EvalueInit _ConditionLevel = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ConditionLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ConditionLevel
    {
      get { return _ConditionLevel.m_value; }
      set { _ConditionLevel.m_value = value; }
    }

    /// <summary>
    /// Both strings start as "", so an unset SmallIcon or Function reads as empty, not null. An
    /// unset SmallIcon is written as 0x42 0x00, where (8&lt;&lt;3)|2 = 66 = 0x42 and the length is
    /// 0.
    /// </summary>
    private string _SmallIcon = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"SmallIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SmallIcon
    {
      get { return _SmallIcon; }
      set { _SmallIcon = value; }
    }

    private string _Function = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Function", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Function
    {
      get { return _Function; }
      set { _Function = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResXuePing table: one ResXuePing per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResXuePingList")]
  public partial class ResXuePingList : global::ProtoBuf.IExtensible
  {
    public ResXuePingList() {}

    /// <summary>
    /// Decoding adds one row per tag-1 entry, in the order the entries appear in the data. Nothing
    /// here keys the rows by ID.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResXuePing> _list = new global::System.Collections.Generic.List<ResXuePing>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResXuePing> list
    {
      get { return _list; }
    }

    /// <summary>
    /// Created on demand and holds any tags of the list message that are not declared here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
