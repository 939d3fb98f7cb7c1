/*
 * Declares an equipment row with three int members, a list wrapper for its table, and a key type
 * that declares no members. The row's ints sit in EvalueInit holders read and written through
 * properties, and the list wrapper exposes one list that is filled in place when a table is read.
 * Because the key type declares nothing, every field it receives is kept in its extension object
 * as unknown data.
 */
namespace zenrelin
{
  /// <summary>
  /// An advanced attribute of mount equipment.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountEquipInfo")]
  public partial class ResMountEquipInfo : global::ProtoBuf.IExtensible
  {
    public ResMountEquipInfo() {}

    /// <summary>
    /// ID, level and quality occupy tags 1 to 3 and all start at 0, so a fresh row and a row read
    /// with zeros look the same.
    /// </summary>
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

    private EvalueInit _quality = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResMountEquipInfo table: one ResMountEquipInfo per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountEquipInfoList")]
  public partial class ResMountEquipInfoList : global::ProtoBuf.IExtensible
  {
    public ResMountEquipInfoList() {}

    /// <summary>
    /// readonly and created up front, so the table is an empty list, never null, when the stream
    /// has no rows.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMountEquipInfo> _list = new global::System.Collections.Generic.List<ResMountEquipInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMountEquipInfo> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Key of the mount equipment random ranges (ResMountEquipInforandom); the code reads none of its parts.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountEquipInfoID")]
  public partial class ResMountEquipInfoID : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no declared members, every field of a ResMountEquipInfoID message lands in the
    /// extension object below and is written back from there.
    /// </summary>
    public ResMountEquipInfoID() {}

    /// <summary>
    /// Created on demand by Extensible.GetExtensionObject; for this type it is the only place data
    /// is held.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
