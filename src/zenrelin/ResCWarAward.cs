/*
 * Defines the protobuf-net messages for the country war award table. Each row is keyed by a
 * composite ResCWarAwardID and carries a task name, a description, a list of integer parameters
 * and a list of reward Items. ResCWarAwardList wraps all rows so that one decode reads the whole
 * table, while key equality and hashing come from ResCWarAwardID.
 */
namespace zenrelin
{
  /// <summary>
  /// A country war task and its reward, by type, level and index.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCWarAward")]
  public partial class ResCWarAward : global::ProtoBuf.IExtensible
  {
    public ResCWarAward() {}

    /// <summary>
    /// Has no initializer, so ID is null on a row made with the parameterless constructor until it
    /// is set or decoded; code reading ID.type on such a row must allow for that.
    /// </summary>
    private ResCWarAwardID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResCWarAwardID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _taskName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string taskName
    {
      get { return _taskName; }
      set { _taskName = value; }
    }

    private string _taskInformation = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"taskInformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string taskInformation
    {
      get { return _taskInformation; }
      set { _taskInformation = value; }
    }

    /// <summary>
    /// Integer parameters of the task, kept in the order they were read; there is no setter, so
    /// deserialization appends to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _param = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not marked as packed, so protobuf-net writes each value as its own tagged varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> param
    {
      get { return _param; }
    }

    /// <summary>
    /// Reward Items in order; like param, it is never null and is filled by appending on decode.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _reward = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(5, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> reward
    {
      get { return _reward; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResCWarAward table: one ResCWarAward per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCWarAwardList")]
  public partial class ResCWarAwardList : global::ProtoBuf.IExtensible
  {
    public ResCWarAwardList() {}

    /// <summary>
    /// Rows stay in stream order, and nothing in this class checks whether two rows share a key.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResCWarAward> _list = new global::System.Collections.Generic.List<ResCWarAward>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResCWarAward> list
    {
      get { return _list; }
    }

    /// <summary>
    /// Holds fields with undeclared tags so a table that is decoded and encoded again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
