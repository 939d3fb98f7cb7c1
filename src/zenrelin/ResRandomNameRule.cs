/*
 * Declares a rule row that carries only an int ID, plus a list wrapper for the table. Any other
 * fields in stored rule messages land in each row's extension object, where they are kept as
 * unknown data and written back on save.
 */
namespace zenrelin
{
  /// <summary>
  /// A rule of how the random role names are put together.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRandomNameRule")]
  public partial class ResRandomNameRule : global::ProtoBuf.IExtensible
  {
    public ResRandomNameRule() {}

    /// <summary>
    /// ID lives in an EvalueInit holder starting at 0 and is written even when 0 because it is
    /// required.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// For this row the extension object holds every undeclared rule field; it is created the first
    /// time such data is met or requested.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResRandomNameRule table: one ResRandomNameRule per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRandomNameRuleList")]
  public partial class ResRandomNameRuleList : global::ProtoBuf.IExtensible
  {
    public ResRandomNameRuleList() {}

    /// <summary>
    /// readonly and created up front, so reading an empty table gives an empty list rather than
    /// null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResRandomNameRule> _list = new global::System.Collections.Generic.List<ResRandomNameRule>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResRandomNameRule> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
