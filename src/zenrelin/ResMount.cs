/*
 * Defines the mount row and its table as protobuf-net contracts. ResMount keeps each number in an
 * EvalueInit holder and each text value as a plain string, and its properties read or write the
 * wrapped value so callers see ordinary ints. ResMountList owns one List<ResMount> that
 * protobuf-net appends rows to when a table is read. Both types keep fields with undeclared tags
 * in an extension object, so such data is carried through a read and a later write.
 */
namespace zenrelin
{
  /// <summary>
  /// A mount.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMount")]
  public partial class ResMount : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor before it sets members from the stream, so
    /// every field already holds its initializer value (0 or the empty string) when decoding
    /// starts.
    /// </summary>
    public ResMount() {}

    /// <summary>
    /// Each int member lives in its own EvalueInit built with 0, so a row made in code and never
    /// filled reports 0 for every number.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// Tag 1 is the wire identity of ID; stored tables are matched by tag numbers, not property
    /// names, so renumbering or reusing a tag breaks reading existing data. TwosComplement writes a
    /// plain varint: an ID of 5 takes one byte, while any negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      // The getter returns the wrapped m_value rather than the holder, and the setter writes into
      // the holder made at construction, so the holder object is never replaced.
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// Because text members start as the empty string, a new row returns "" rather than null for
    /// name before anything is read.
    /// </summary>
    private string _name = "";
    /// <summary>
    /// IsRequired true makes protobuf-net write the member even when it equals its default, so an
    /// empty name is still present in the output. Strings use the Default format: a length prefix
    /// followed by UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// icon and icon1 are two independent strings at tags 3 and 4; one being empty has no effect on
    /// the other.
    /// </summary>
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    private string _icon1 = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"icon1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon1
    {
      get { return _icon1; }
      set { _icon1 = value; }
    }

    /// <summary>
    /// quality has no range check here, so any int, negative included, is stored and written as
    /// given.
    /// </summary>
    private EvalueInit _quality = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }

    /// <summary>
    /// prefab is kept as text only; nothing in this class checks that it names an existing asset.
    /// </summary>
    private string _prefab = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string prefab
    {
      get { return _prefab; }
      set { _prefab = value; }
    }

    /// <summary>
    /// animationNamePre and animatorController (tags 7 and 8) are stored verbatim, with no trimming
    /// or validation.
    /// </summary>
    private string _animationNamePre = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"animationNamePre", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string animationNamePre
    {
      get { return _animationNamePre; }
      set { _animationNamePre = value; }
    }

    private string _animatorController = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"animatorController", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string animatorController
    {
      get { return _animatorController; }
      set { _animatorController = value; }
    }

    private string _soundRun = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"soundRun", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string soundRun
    {
      get { return _soundRun; }
      set { _soundRun = value; }
    }

    private string _soundStandby = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"soundStandby", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string soundStandby
    {
      get { return _soundStandby; }
      set { _soundStandby = value; }
    }

    /// <summary>
    /// speed and score use the same holder pattern as ID, starting at 0 and written as varints.
    /// </summary>
    private EvalueInit _speed = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed.m_value; }
      set { _speed.m_value = value; }
    }

    private EvalueInit _score = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }

    private string _describe = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string describe
    {
      get { return _describe; }
      set { _describe = value; }
    }

    /// <summary>
    /// headOffsetY is an int, so this offset can only hold whole numbers; a fractional value from
    /// code is cut off by the float-to-int cast before it reaches the setter.
    /// </summary>
    private EvalueInit _headOffsetY = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"headOffsetY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headOffsetY
    {
      get { return _headOffsetY.m_value; }
      set { _headOffsetY.m_value = value; }
    }

    /// <summary>
    /// Tags 15 through 21 hold seven stat numbers in a row; a new stat needs a fresh tag above 21,
    /// because reusing or inserting a tag in this range changes how stored rows decode.
    /// </summary>
    private EvalueInit _hp = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp.m_value; }
      set { _hp.m_value = value; }
    }

    private EvalueInit _attack = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }

    private EvalueInit _defense = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }

    private EvalueInit _magicDefense = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }

    private EvalueInit _hit = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }

    private EvalueInit _dodge = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }

    private EvalueInit _crit = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }

    /// <summary>
    /// Holds fields whose tags this class doesn't declare; it stays null until protobuf-net meets
    /// such a field or asks for it with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through IExtensible; it delegates to
    /// Extensible.GetExtensionObject, which creates the store only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResMount table: one ResMount per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountList")]
  public partial class ResMountList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor protobuf-net uses to create the table before adding rows.
    /// </summary>
    public ResMountList() {}

    /// <summary>
    /// readonly and created with the object, so the list is never null and never replaced;
    /// protobuf-net adds decoded rows to this same instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMount> _list = new global::System.Collections.Generic.List<ResMount>();
    /// <summary>
    /// Repeated tag 1: each row is written as its own length-prefixed ResMount, in list order. A
    /// table with no rows decodes to an empty list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMount> list
    {
      // Getter only, so callers change the table by editing the returned list in place.
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
