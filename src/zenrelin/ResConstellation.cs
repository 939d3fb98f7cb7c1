/*
 * Defines the protobuf-net messages for the constellation table: each row has an ID, a name, a
 * quality, model and icon strings, an integer expc and a float spiritc, and ResConstellationList
 * carries all rows for one decode.
 */
namespace zenrelin
{
  /// <summary>
  /// A constellation.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResConstellation")]
  public partial class ResConstellation : global::ProtoBuf.IExtensible
  {
    public ResConstellation() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private string _name = "";
    /// <summary>
    /// Name, model and icon are strings, which protobuf-net writes as length-prefixed UTF-8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private EvalueInit _quality = new EvalueInit(0);
    /// <summary>
    /// Tag 3 as a varint, kept in an EvalueInit started at 0 like the other int fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }

    private string _model = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string model
    {
      get { return _model; }
      set { _model = value; }
    }

    private string _icon = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    private EvalueInit _expc = new EvalueInit(0);
    /// <summary>
    /// Stored as a whole int, unlike spiritc beside it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"expc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int expc
    {
      get { return _expc.m_value; }
      set { _expc.m_value = value; }
    }

    /// <summary>
    /// The only float field here; it sits in an EvalueFloat started at 0f and is read and written
    /// through m_value, the float counterpart of the EvalueInit fields.
    /// </summary>
    private EvalueFloat _spiritc = new EvalueFloat(0f);
    /// <summary>
    /// FixedSize writes the float as four raw bytes rather than a varint, so every value costs the
    /// same space; IsRequired makes it written even at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"spiritc", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float spiritc
    {
      get { return _spiritc.m_value; }
      set { _spiritc.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResConstellation table: one ResConstellation per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResConstellationList")]
  public partial class ResConstellationList : global::ProtoBuf.IExtensible
  {
    public ResConstellationList() {}

    /// <summary>
    /// Get-only and never null; decoding appends rows in stream order, and no index by ID is built.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResConstellation> _list = new global::System.Collections.Generic.List<ResConstellation>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResConstellation> list
    {
      get { return _list; }
    }

    /// <summary>
    /// Holds fields with undeclared tags so the table keeps them when encoded again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
