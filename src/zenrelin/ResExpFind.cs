/*
 * Contracts for experience find-back rows. ResExpFindlist holds ResExpFind rows, and each row has
 * a countdown, a ratio, a count and an Item cost list. The ints use EvalueInit and the ratio uses
 * EvalueFloat. The list class's name ends in a lower-case "list", unlike the other tables.
 */
namespace zenrelin
{
  /// <summary>
  /// A kind of experience that can be found back.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResExpFind")]
  public partial class ResExpFind : global::ProtoBuf.IExtensible
  {
    public ResExpFind() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private EvalueInit _countdown = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"countdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int countdown
    {
      get { return _countdown.m_value; }
      set { _countdown.m_value = value; }
    }

    /// <summary>
    /// A float rather than an int, written as four fixed bytes. 0f is both the default and a valid
    /// value, and nothing here bounds it.
    /// </summary>
    private EvalueFloat _exp_ratio = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp_ratio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float exp_ratio
    {
      get { return _exp_ratio.m_value; }
      set { _exp_ratio.m_value = value; }
    }

    /// <summary>
    /// A raw count; this class enforces no minimum or maximum.
    /// </summary>
    private EvalueInit _findnum = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"findnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int findnum
    {
      get { return _findnum.m_value; }
      set { _findnum.m_value = value; }
    }

    /// <summary>
    /// Decoded Item entries are appended to this list. An empty list after decoding means field 5
    /// was absent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _cost = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(5, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> cost
    {
      get { return _cost; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResExpFind table: one ResExpFind per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResExpFindlist")]
  public partial class ResExpFindlist : global::ProtoBuf.IExtensible
  {
    public ResExpFindlist() {}

    /// <summary>
    /// The only data member; rows are kept in stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResExpFind> _list = new global::System.Collections.Generic.List<ResExpFind>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResExpFind> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
