/*
 * Carries country escort departure rows for protobuf-net. ResDepartureTimeList collects
 * ResDepartureTime rows, and each row holds four required ints in EvalueInit objects. The class
 * holds no schedule logic and gives time and bail no unit or range; they are raw ints.
 */
namespace zenrelin
{
  /// <summary>
  /// A departure of the country escort.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResDepartureTime")]
  public partial class ResDepartureTime : global::ProtoBuf.IExtensible
  {
    public ResDepartureTime() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private EvalueInit _country = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country.m_value; }
      set { _country.m_value = value; }
    }

    /// <summary>
    /// Nothing limits the range, so any int passes through, including negatives. A negative value
    /// costs ten bytes as a varint.
    /// </summary>
    private EvalueInit _time = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time.m_value; }
      set { _time.m_value = value; }
    }

    private EvalueInit _bail = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bail
    {
      get { return _bail.m_value; }
      set { _bail.m_value = value; }
    }

    /// <summary>
    /// Unknown-field store, filled only when protobuf-net meets tags this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResDepartureTime table: one ResDepartureTime per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResDepartureTimeList")]
  public partial class ResDepartureTimeList : global::ProtoBuf.IExtensible
  {
    public ResDepartureTimeList() {}

    /// <summary>
    /// Rows arrive in stream order and may repeat a country. Nothing here looks rows up by country
    /// or ID.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResDepartureTime> _list = new global::System.Collections.Generic.List<ResDepartureTime>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResDepartureTime> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
