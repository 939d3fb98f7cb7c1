/*
 * Describes constellation star positions as protobuf-net contracts. ResConstellationPosList holds
 * the rows, and each ResConstellationPos pairs two parallel float lists, x and y, with four single
 * float values. The single floats sit inside EvalueFloat objects created with 0f, and the
 * properties pass through their m_value.
 */
namespace zenrelin
{
  /// <summary>
  /// Where the stars of a constellation stand, and its poses.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResConstellationPos")]
  public partial class ResConstellationPos : global::ProtoBuf.IExtensible
  {
    public ResConstellationPos() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// x and y are separate repeated fields with no shared count, and nothing here keeps their
    /// lengths equal. Code that pairs x[i] with y[i] must check both counts. Unpacked FixedSize
    /// writes each element with its own key, so three x values take 3 × (1 + 4) = 15 bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<float> _x = new global::System.Collections.Generic.List<float>();
    [global::ProtoBuf.ProtoMember(2, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<float> x
    {
      get { return _x; }
    }

    private readonly global::System.Collections.Generic.List<float> _y = new global::System.Collections.Generic.List<float>();
    [global::ProtoBuf.ProtoMember(3, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<float> y
    {
      get { return _y; }
    }

    private EvalueFloat _pose1 = new EvalueFloat(0f);
    /// <summary>
    /// FixedSize sends the float as four raw bytes after the key. Tag 4 with wire type 5 gives the
    /// key byte (4 &lt;&lt; 3) | 5 = 37, so each pose field takes five bytes. IsRequired forces it
    /// out even when it is 0f.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pose1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float pose1
    {
      get { return _pose1.m_value; }
      set { _pose1.m_value = value; }
    }

    private EvalueFloat _pose2 = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"pose2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float pose2
    {
      get { return _pose2.m_value; }
      set { _pose2.m_value = value; }
    }

    private EvalueFloat _pose3 = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"pose3", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float pose3
    {
      get { return _pose3.m_value; }
      set { _pose3.m_value = value; }
    }

    private EvalueFloat _pose4 = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"pose4", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float pose4
    {
      get { return _pose4.m_value; }
      set { _pose4.m_value = value; }
    }

    /// <summary>
    /// Extension storage as in the other contracts: protobuf-net creates it on demand to hold
    /// fields with undeclared tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResConstellationPos table: one ResConstellationPos per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResConstellationPosList")]
  public partial class ResConstellationPosList : global::ProtoBuf.IExtensible
  {
    public ResConstellationPosList() {}

    /// <summary>
    /// The getter always returns this one list, so decoding appends rows to it in stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResConstellationPos> _list = new global::System.Collections.Generic.List<ResConstellationPos>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResConstellationPos> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
