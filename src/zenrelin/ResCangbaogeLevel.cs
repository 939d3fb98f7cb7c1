/*
 * Defines the protobuf-net messages for the treasure tower's level table. Each row holds an
 * integer ID, an integer fate value and a list of reward Items. ResCangbaogeLevelList wraps the
 * rows so that one call decodes the whole table.
 */
namespace zenrelin
{
  /// <summary>
  /// A level of the guild treasure tower.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCangbaogeLevel")]
  public partial class ResCangbaogeLevel : global::ProtoBuf.IExtensible
  {
    public ResCangbaogeLevel() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private EvalueInit _fate = new EvalueInit(0);
    /// <summary>
    /// Tag 2 as a varint; IsRequired makes protobuf-net write it even at 0, so a zero fate still
    /// shows up in the encoded row.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fate
    {
      get { return _fate.m_value; }
      set { _fate.m_value = value; }
    }

    /// <summary>
    /// Never null and cannot be replaced; callers change the rewards by editing this list in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _reward = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(3, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> reward
    {
      get { return _reward; }
    }

    /// <summary>
    /// Stores unknown fields kept from decoding, so a row that is encoded again still has them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResCangbaogeLevel table: one ResCangbaogeLevel per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCangbaogeLevelList")]
  public partial class ResCangbaogeLevelList : global::ProtoBuf.IExtensible
  {
    public ResCangbaogeLevelList() {}

    /// <summary>
    /// Rows keep their stream order, and no index by ID is built here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResCangbaogeLevel> _list = new global::System.Collections.Generic.List<ResCangbaogeLevel>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResCangbaogeLevel> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
