/*
 * Defines the protobuf-net messages for the escort route waypoints. Each row gives its country
 * (nation), its place in the sequence (order), a zone type and a ResVector3 position.
 * ResCarRouteList carries rows for all countries in one list, and nothing here groups them by
 * nation or sorts them by order.
 */
namespace zenrelin
{
  /// <summary>
  /// A waypoint of the escort carriages' route of a country.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCarRoute")]
  public partial class ResCarRoute : global::ProtoBuf.IExtensible
  {
    public ResCarRoute() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private EvalueInit _nation = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nation
    {
      get { return _nation.m_value; }
      set { _nation.m_value = value; }
    }

    /// <summary>
    /// A plain int with no range check; this class does not detect duplicate or missing order
    /// values within a nation.
    /// </summary>
    private EvalueInit _order = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int order
    {
      get { return _order.m_value; }
      set { _order.m_value = value; }
    }

    /// <summary>
    /// Stored as an integer code whose values this class does not interpret.
    /// </summary>
    private EvalueInit _zoneType = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"zoneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zoneType
    {
      get { return _zoneType.m_value; }
      set { _zoneType.m_value = value; }
    }

    /// <summary>
    /// Has no initializer, so Pos is null on a row made with the parameterless constructor until it
    /// is set or decoded; callers reading Pos must allow for that.
    /// </summary>
    private ResVector3 _Pos;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResVector3 Pos
    {
      get { return _Pos; }
      set { _Pos = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResCarRoute table: one ResCarRoute per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCarRouteList")]
  public partial class ResCarRouteList : global::ProtoBuf.IExtensible
  {
    public ResCarRouteList() {}

    /// <summary>
    /// Never null and get-only; decoding appends waypoints in stream order, not in route order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResCarRoute> _list = new global::System.Collections.Generic.List<ResCarRoute>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResCarRoute> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
