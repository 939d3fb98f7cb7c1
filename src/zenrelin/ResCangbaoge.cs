/*
 * Defines the protobuf-net messages for the guild treasure tower's treasure table. Each row has an
 * integer ID, an integer type and a list of reward Items. ResCangbaogeList carries all rows, and
 * the classes only hold data and do no lookups.
 */
namespace zenrelin
{
  /// <summary>
  /// A treasure of the guild treasure tower.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCangbaoge")]
  public partial class ResCangbaoge : global::ProtoBuf.IExtensible
  {
    public ResCangbaoge() {}

    /// <summary>
    /// Each int property keeps its value in its own EvalueInit created with 0 and reads and writes
    /// it through m_value, so a new row reads 0 until it is set or decoded.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private EvalueInit _type = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }

    /// <summary>
    /// Get-only list: deserialization appends decoded Items to it, so decoding into an object that
    /// already holds rewards adds to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _reward = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(3, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> reward
    {
      get { return _reward; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResCangbaoge table: one ResCangbaoge per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCangbaogeList")]
  public partial class ResCangbaogeList : global::ProtoBuf.IExtensible
  {
    public ResCangbaogeList() {}

    /// <summary>
    /// Never null and cannot be replaced; rows keep the order they were read in.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResCangbaoge> _list = new global::System.Collections.Generic.List<ResCangbaoge>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResCangbaoge> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
