/*
 * Defines the protobuf-net messages for the escort carriage table. Each row has an ID, a display
 * name, an icon, and integer HP, speed and damage values. ResCarList holds every row for a single
 * decode.
 */
namespace zenrelin
{
  /// <summary>
  /// A carriage of the country escort; its ID is its quality.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCar")]
  public partial class ResCar : global::ProtoBuf.IExtensible
  {
    public ResCar() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private string _name = "";
    /// <summary>
    /// Name and icon are strings, which protobuf-net writes as length-prefixed UTF-8 text.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _icon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    /// <summary>
    /// HP, speed and Damage each sit in their own EvalueInit started at 0 and are read and written
    /// through m_value, so they act as plain ints to callers.
    /// </summary>
    private EvalueInit _HP = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HP
    {
      get { return _HP.m_value; }
      set { _HP.m_value = value; }
    }

    private EvalueInit _speed = new EvalueInit(0);
    /// <summary>
    /// Tags 4 to 6 are varints with two's-complement encoding, so a negative value takes ten bytes
    /// on the wire even though the type allows it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed.m_value; }
      set { _speed.m_value = value; }
    }

    private EvalueInit _Damage = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Damage
    {
      get { return _Damage.m_value; }
      set { _Damage.m_value = value; }
    }

    /// <summary>
    /// Holds fields with undeclared tags so that encoding a row again keeps them; it is created
    /// only when asked for with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResCar table: one ResCar per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCarList")]
  public partial class ResCarList : global::ProtoBuf.IExtensible
  {
    public ResCarList() {}

    /// <summary>
    /// Get-only and never null; decoding appends carriages in stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResCar> _list = new global::System.Collections.Generic.List<ResCar>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResCar> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
