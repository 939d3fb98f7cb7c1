/*
 * Holds the constellation level rows as protobuf-net contracts. ResConstellationModelList carries
 * the rows under field 1, each ResConstellationModel carries its numbers and a nested list of
 * ResCostItem entries, and each ResCostItem carries an id and a count. Decoding fills the outer
 * list first, then each row's cost list, through the get-only list properties, so rows and costs
 * keep the order they were written in. Every int here sits inside an EvalueInit created with 0,
 * and the properties read and write its m_value. Wire field numbers, not property names, decide
 * whether the data can still be read.
 */
namespace zenrelin
{
  /// <summary>
  /// A level of the constellations: its cost and the attributes it gives.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResConstellationModel")]
  public partial class ResConstellationModel : global::ProtoBuf.IExtensible
  {
    public ResConstellationModel() {}

    /// <summary>
    /// The field is built once with 0 and no code here replaces it, so the setter changes the held
    /// EvalueInit's m_value rather than swapping objects. The same pattern covers every int
    /// property in these classes.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 1 takes one byte, 300 takes two, and any
    /// negative value takes ten. IsRequired makes protobuf-net write the field even when it is 0.
    /// </summary>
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

    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net adds decoded ResCostItem entries to
    /// this same list. Decoding into an existing row appends to its costs rather than replacing
    /// them. An empty list writes nothing for field 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResCostItem> _cost = new global::System.Collections.Generic.List<ResCostItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResCostItem> cost
    {
      get { return _cost; }
    }

    private EvalueInit _expupgrade = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"expupgrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int expupgrade
    {
      get { return _expupgrade.m_value; }
      set { _expupgrade.m_value = value; }
    }

    private EvalueInit _expper = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"expper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int expper
    {
      get { return _expper.m_value; }
      set { _expper.m_value = value; }
    }

    private EvalueInit _score = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }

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
    /// <summary>
    /// Tags 1 to 15 fit in one key byte: crit's tag 13 with the varint wire type gives (13 &lt;&lt;
    /// 3) | 0 = 104. A field added at tag 16 or above needs two key bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }

    /// <summary>
    /// Storage for fields whose tags this class does not declare; it starts null and stays null
    /// until something asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the call to protobuf-net, which creates the extension store only when createIfMissing
    /// is true. That store keeps unknown fields read from the data so they can be written back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResConstellationModel table: one ResConstellationModel per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResConstellationModelList")]
  public partial class ResConstellationModelList : global::ProtoBuf.IExtensible
  {
    public ResConstellationModelList() {}

    /// <summary>
    /// Rows keep stream order. Nothing here indexes them by ID or level or rejects duplicate IDs,
    /// so a lookup must scan the list or build its own map.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResConstellationModel> _list = new global::System.Collections.Generic.List<ResConstellationModel>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResConstellationModel> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An item and how many of it a level costs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCostItem")]
  public partial class ResCostItem : global::ProtoBuf.IExtensible
  {
    public ResCostItem() {}

    /// <summary>
    /// Both fields are IsRequired and always sent. After decoding, a default 0 and a written 0 look
    /// the same.
    /// </summary>
    private EvalueInit _id = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    private EvalueInit _num = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
