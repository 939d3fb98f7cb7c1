/*
 * Map direction point rows for protobuf-net. ResMapDirectionList holds ResMapDirection rows, and
 * each row ties an ID, a scene and a country to an x, y, z position. Ints pass through EvalueInit
 * and floats through EvalueFloat, both created with zero.
 */
namespace zenrelin
{
  /// <summary>
  /// A place of the map directions.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMapDirection")]
  public partial class ResMapDirection : global::ProtoBuf.IExtensible
  {
    public ResMapDirection() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// Scene and country are raw ints; nothing here checks them against any other table.
    /// </summary>
    private EvalueInit _scene = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"scene", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int scene
    {
      get { return _scene.m_value; }
      set { _scene.m_value = value; }
    }

    private EvalueInit _country = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country.m_value; }
      set { _country.m_value = value; }
    }

    /// <summary>
    /// Each coordinate is a separate required float, written as four fixed bytes plus a one-byte
    /// key. A row's three coordinates therefore take 15 bytes even when all are 0f.
    /// </summary>
    private EvalueFloat _x = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
      get { return _x.m_value; }
      set { _x.m_value = value; }
    }

    private EvalueFloat _y = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y
    {
      get { return _y.m_value; }
      set { _y.m_value = value; }
    }

    private EvalueFloat _z = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float z
    {
      get { return _z.m_value; }
      set { _z.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResMapDirection table: one ResMapDirection per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMapDirectionList")]
  public partial class ResMapDirectionList : global::ProtoBuf.IExtensible
  {
    public ResMapDirectionList() {}

    /// <summary>
    /// Rows keep stream order; nothing here looks up a point by scene or country.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMapDirection> _list = new global::System.Collections.Generic.List<ResMapDirection>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMapDirection> list
    {
      get { return _list; }
    }

    /// <summary>
    /// Extension store for undeclared tags, which protobuf-net creates on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
