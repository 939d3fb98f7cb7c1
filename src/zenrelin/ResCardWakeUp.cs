/*
 * Defines the protobuf-net messages for card wake-up stages. Each ResCardWakeUp row is keyed by a
 * CardWakeUpID, made of a card and a stage number, and holds the stage's name, level, wake count,
 * two property ratios, score, a skill and a replacement skill. It also lists two sets of
 * CardWakeUseItem entries, each an item id with a count. ResCardWakeUpList wraps every row so one
 * call decodes the table, and CardWakeUpID gives value equality on card and wakeSort so keys built
 * apart still match.
 */
namespace zenrelin
{
  /// <summary>
  /// A wake-up stage of a card.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCardWakeUp")]
  public partial class ResCardWakeUp : global::ProtoBuf.IExtensible
  {
    public ResCardWakeUp() {}

    /// <summary>
    /// No initializer: ID stays null on a row built in code until it is set, while every int field
    /// starts at 0.
    /// </summary>
    private CardWakeUpID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CardWakeUpID ID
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
    /// Each int field keeps its value in its own EvalueInit, started at 0 and accessed through
    /// m_value, so the properties behave as plain ints to callers.
    /// </summary>
    private EvalueInit _level = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }

    private EvalueInit _wakeNum = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"wakeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wakeNum
    {
      get { return _wakeNum.m_value; }
      set { _wakeNum.m_value = value; }
    }

    /// <summary>
    /// Stored as a whole int; this class applies no scale to it or to wakePropertyRatio.
    /// </summary>
    private EvalueInit _inputPropertyRatio = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"inputPropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int inputPropertyRatio
    {
      get { return _inputPropertyRatio.m_value; }
      set { _inputPropertyRatio.m_value = value; }
    }

    private EvalueInit _wakePropertyRatio = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"wakePropertyRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wakePropertyRatio
    {
      get { return _wakePropertyRatio.m_value; }
      set { _wakePropertyRatio.m_value = value; }
    }

    private EvalueInit _score = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }

    /// <summary>
    /// A skill id stored as an int; this class does not relate it to replaceSkill.
    /// </summary>
    private EvalueInit _skill = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skill
    {
      get { return _skill.m_value; }
      set { _skill.m_value = value; }
    }

    /// <summary>
    /// A second skill id beside skill; IsRequired makes it written even at 0.
    /// </summary>
    private EvalueInit _replaceSkill = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"replaceSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int replaceSkill
    {
      get { return _replaceSkill.m_value; }
      set { _replaceSkill.m_value = value; }
    }

    /// <summary>
    /// inputItem and wakeItem are separate lists of the same element type; each is get-only, never
    /// null, and filled by appending on decode.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CardWakeUseItem> _inputItem = new global::System.Collections.Generic.List<CardWakeUseItem>();
    /// <summary>
    /// Tag 10; each element is written as its own nested length-prefixed message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"inputItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CardWakeUseItem> inputItem
    {
      get { return _inputItem; }
    }

    private readonly global::System.Collections.Generic.List<CardWakeUseItem> _wakeItem = new global::System.Collections.Generic.List<CardWakeUseItem>();
    [global::ProtoBuf.ProtoMember(11, Name=@"wakeItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CardWakeUseItem> wakeItem
    {
      get { return _wakeItem; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResCardWakeUp table: one ResCardWakeUp per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCardWakeUpList")]
  public partial class ResCardWakeUpList : global::ProtoBuf.IExtensible
  {
    public ResCardWakeUpList() {}

    /// <summary>
    /// Rows keep their stream order; nothing here checks for two rows with the same key.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResCardWakeUp> _list = new global::System.Collections.Generic.List<ResCardWakeUp>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResCardWakeUp> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Key of the card wake-up table: the card and the stage.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardWakeUpID")]
  public partial class CardWakeUpID : global::ProtoBuf.IExtensible
  {
    public CardWakeUpID() {}

    /// <summary>
    /// Sets both key fields, so a key built from the same card and stage compares equal to one read
    /// from data.
    /// </summary>
    public CardWakeUpID(int card_, int wakeSort_)
    {
      card = card_;
      wakeSort = wakeSort_;
    }

    /// <summary>
    /// Key fields stay settable; changing one while the key is inside a hash-based collection
    /// changes its hash, and the entry can no longer be found by it.
    /// </summary>
    private EvalueInit _card = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int card
    {
      get { return _card.m_value; }
      set { _card.m_value = value; }
    }

    private EvalueInit _wakeSort = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"wakeSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wakeSort
    {
      get { return _wakeSort.m_value; }
      set { _wakeSort.m_value = value; }
    }

    /// <summary>Equal keys (same values) find the same row.</summary>
    public override int GetHashCode()
    {
      // XOR of card with wakeSort times 31, wrapping on overflow unless checked arithmetic is on.
      // Example: card 5, stage 1 gives 5 ^ 31 = 26. It reads the same two fields Equals compares,
      // so equal keys always hash equal.
      return card.GetHashCode() ^ (wakeSort.GetHashCode() * 31);
    }

    public bool Equals(CardWakeUpID obj)
    {
      // False for null; true only when both card and wakeSort match.
      return (obj != null) && obj.card == card && obj.wakeSort == wakeSort;
    }

    public override bool Equals(object obj)
    {
      // Any object that is not a CardWakeUpID becomes null through as, and so does null itself, so
      // both compare unequal.
      return Equals(obj as CardWakeUpID);
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An item a card wake-up stage uses.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardWakeUseItem")]
  public partial class CardWakeUseItem : global::ProtoBuf.IExtensible
  {
    public CardWakeUseItem() {}

    /// <summary>
    /// Item id and count; both start at 0, and nothing here rejects a zero or negative count.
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

    /// <summary>
    /// Keeps fields with undeclared tags so that an entry encoded again still carries them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
