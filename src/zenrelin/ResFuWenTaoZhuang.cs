/*
 * Describes one rune set bonus row for protobuf-net: a typed ID, text fields, required ints for
 * its condition and stats, and the repeated Runeid int list. The ints go through EvalueInit
 * objects like the other tables, while the ID and the strings are plain fields.
 */
namespace zenrelin
{
  /// <summary>
  /// A bonus of a rune set (the table is ResFuWenTaoZhuangList).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFuWenTaoZhuang")]
  public partial class ResFuWenTaoZhuang : global::ProtoBuf.IExtensible
  {
    public ResFuWenTaoZhuang() {}

    /// <summary>
    /// There is no initializer, so until it is set or decoded this holds FuWenTaoZhuangID's default
    /// value. It is written with DataFormat.Default, unlike the int fields.
    /// </summary>
    private FuWenTaoZhuangID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FuWenTaoZhuangID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// condition, conditiontype and conditionvalue are three independent ints. Nothing here ties
    /// one to another or checks a value against a type.
    /// </summary>
    private EvalueInit _condition = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int condition
    {
      get { return _condition.m_value; }
      set { _condition.m_value = value; }
    }

    private EvalueInit _conditiontype = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"conditiontype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int conditiontype
    {
      get { return _conditiontype.m_value; }
      set { _conditiontype.m_value = value; }
    }

    private EvalueInit _conditionvalue = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"conditionvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int conditionvalue
    {
      get { return _conditionvalue.m_value; }
      set { _conditionvalue.m_value = value; }
    }

    private EvalueInit _score = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }

    /// <summary>
    /// The stat fields use tags 7 to 13 in the same order as ResConstellationModel. The two classes
    /// share no base type, so each must be read on its own.
    /// </summary>
    private EvalueInit _maxHP = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHP
    {
      get { return _maxHP.m_value; }
      set { _maxHP.m_value = value; }
    }

    private EvalueInit _attack = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }

    private EvalueInit _defense = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }

    private EvalueInit _magicDefense = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }

    private EvalueInit _hit = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }

    private EvalueInit _dodge = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }

    private EvalueInit _crit = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }

    /// <summary>
    /// Starts as "" and is written even when empty because the member is IsRequired.
    /// </summary>
    private string _fxName = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"fxName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fxName
    {
      get { return _fxName; }
      set { _fxName = value; }
    }

    /// <summary>
    /// The list is readonly with no setter, so protobuf-net appends decoded ints here. It is not
    /// marked IsPacked, so each int is written with its own key. Three ids of 1, 2 and 3 take 3 × 2
    /// = 6 bytes under tag 15.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _Runeid = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(15, Name=@"Runeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Runeid
    {
      get { return _Runeid; }
    }

    /// <summary>
    /// Holds any field whose tag is outside the declared 1 to 15 when such tags appear in the data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
