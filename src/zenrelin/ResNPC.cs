/*
 * Declares the NPC row, its table wrapper, and a three-float point type as protobuf-net contracts.
 * An NPC row combines EvalueInit and EvalueFloat holders for numbers, plain strings for text, and
 * two repeated members: a list of ResVector3 points and a list of strings. Each repeated member is
 * a readonly list that protobuf-net appends to when reading. The lists therefore exist from
 * construction and are empty when the stream carries no entries.
 */
namespace zenrelin
{
  /// <summary>
  /// An NPC of the scenes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResNPC")]
  public partial class ResNPC : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor used by protobuf-net; lists and holders are ready before any
    /// member is decoded.
    /// </summary>
    public ResNPC() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// model is plain text, kept exactly as stored.
    /// </summary>
    private string _model = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string model
    {
      get { return _model; }
      set { _model = value; }
    }

    /// <summary>
    /// monsterID is a plain int; this class enforces no link to any other table, and a new row
    /// holds 0.
    /// </summary>
    private EvalueInit _monsterID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterID
    {
      get { return _monsterID.m_value; }
      set { _monsterID.m_value = value; }
    }

    /// <summary>
    /// scenetype is stored as an int varint with no check against a set of allowed values.
    /// </summary>
    private EvalueInit _scenetype = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"scenetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int scenetype
    {
      get { return _scenetype.m_value; }
      set { _scenetype.m_value = value; }
    }

    /// <summary>
    /// Repeated members have no single value, so there is no IsRequired here. Zero points decode to
    /// an empty list, and several points keep their stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResVector3> _bornPos = new global::System.Collections.Generic.List<ResVector3>();
    /// <summary>
    /// Each point is written as its own tag-6 field containing a length-prefixed ResVector3
    /// message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"bornPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResVector3> bornPos
    {
      get { return _bornPos; }
    }

    /// <summary>
    /// scale starts at 0f, so a row built in code without setting it has zero scale rather than
    /// one.
    /// </summary>
    private EvalueFloat _scale = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float scale
    {
      get { return _scale.m_value; }
      set { _scale.m_value = value; }
    }

    /// <summary>
    /// Each sound string is written as a separate tag-8 field; an empty string entry is kept as its
    /// own element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _sound = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(8, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> sound
    {
      get { return _sound; }
    }

    /// <summary>
    /// chatContent defaults to the empty string and is written even when empty because it is
    /// required.
    /// </summary>
    private string _chatContent = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chatContent
    {
      get { return _chatContent; }
      set { _chatContent = value; }
    }

    /// <summary>
    /// chatAnim through clickfx (tags 10 to 12) are ints stored as given, each starting at 0.
    /// </summary>
    private EvalueInit _chatAnim = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"chatAnim", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chatAnim
    {
      get { return _chatAnim.m_value; }
      set { _chatAnim.m_value = value; }
    }

    private EvalueInit _openSystem = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"openSystem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openSystem
    {
      get { return _openSystem.m_value; }
      set { _openSystem.m_value = value; }
    }

    private EvalueInit _clickfx = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"clickfx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int clickfx
    {
      get { return _clickfx.m_value; }
      set { _clickfx.m_value = value; }
    }

    /// <summary>
    /// lodScale, like scale, is a FixedSize float that starts at 0f, so it must be set explicitly
    /// for a row built in code.
    /// </summary>
    private EvalueFloat _lodScale = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"lodScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float lodScale
    {
      get { return _lodScale.m_value; }
      set { _lodScale.m_value = value; }
    }

    /// <summary>
    /// activate and clickState are ints; this class reads neither, so any meaning attached to
    /// particular values is decided by the code that uses the row.
    /// </summary>
    private EvalueInit _activate = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"activate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activate
    {
      get { return _activate.m_value; }
      set { _activate.m_value = value; }
    }

    private EvalueInit _clickState = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"clickState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int clickState
    {
      get { return _clickState.m_value; }
      set { _clickState.m_value = value; }
    }

    /// <summary>
    /// levelCondition and fubenCondition are stored as plain ints; nothing in this class compares
    /// them with anything.
    /// </summary>
    private EvalueInit _levelCondition = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"levelCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int levelCondition
    {
      get { return _levelCondition.m_value; }
      set { _levelCondition.m_value = value; }
    }

    private EvalueInit _fubenCondition = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"fubenCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fubenCondition
    {
      get { return _fubenCondition.m_value; }
      set { _fubenCondition.m_value = value; }
    }

    /// <summary>
    /// pet_id at tag 18 is the highest tag on the row, so a new member needs tag 19 or above.
    /// </summary>
    private EvalueInit _pet_id = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
      get { return _pet_id.m_value; }
      set { _pet_id.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResNPC table: one ResNPC per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResNPCList")]
  public partial class ResNPCList : global::ProtoBuf.IExtensible
  {
    public ResNPCList() {}

    /// <summary>
    /// readonly list that protobuf-net fills in place; an empty table gives an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResNPC> _list = new global::System.Collections.Generic.List<ResNPC>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResNPC> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A point of the tables.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResVector3")]
  public partial class ResVector3 : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor; all three coordinates already hold 0f from their initializers.
    /// </summary>
    public ResVector3() {}

    /// <summary>
    /// x, y and z each start at 0f, so a new point is the origin until set, and each is written as
    /// a fixed four-byte float even when zero.
    /// </summary>
    private EvalueFloat _x = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
      get { return _x.m_value; }
      set { _x.m_value = value; }
    }

    private EvalueFloat _y = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y
    {
      get { return _y.m_value; }
      set { _y.m_value = value; }
    }

    private EvalueFloat _z = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float z
    {
      get { return _z.m_value; }
      set { _z.m_value = value; }
    }

    /// <summary>
    /// Keeps undeclared fields of a point message, so extra tags are written back along with x, y
    /// and z.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
