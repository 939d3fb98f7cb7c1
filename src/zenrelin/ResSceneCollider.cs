/*
 * Describes a scene trigger row, its table wrapper, and the box shape a row holds a list of, all
 * as protobuf-net contracts. ResSceneCollider nests a list of ResSceneColliderData, and each box
 * nests three ResVector3 values, so one row decodes into a small tree of objects. Text members
 * start empty and number members start at 0, while each box's three vector members start null.
 */
namespace zenrelin
{
  /// <summary>
  /// The trigger areas of a function in the scenes, and the button they show.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSceneCollider")]
  public partial class ResSceneCollider : global::ProtoBuf.IExtensible
  {
    public ResSceneCollider() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// layer is text stored as given; no check ties it to an existing layer.
    /// </summary>
    private string _layer = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string layer
    {
      get { return _layer; }
      set { _layer = value; }
    }

    /// <summary>
    /// readonly and created up front, so a row with no boxes has an empty list, not null, and boxes
    /// keep their stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResSceneColliderData> _colliders = new global::System.Collections.Generic.List<ResSceneColliderData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"colliders", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResSceneColliderData> colliders
    {
      get { return _colliders; }
    }

    /// <summary>
    /// btnName, spriteName and text (tags 4 to 6) all default to the empty string and are written
    /// even when empty.
    /// </summary>
    private string _btnName = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"btnName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string btnName
    {
      get { return _btnName; }
      set { _btnName = value; }
    }

    private string _spriteName = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"spriteName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string spriteName
    {
      get { return _spriteName; }
      set { _spriteName = value; }
    }

    private string _text = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }

    /// <summary>
    /// luaFileName and luaFunctionName are kept as text only; nothing here checks that they name a
    /// real script or function.
    /// </summary>
    private string _luaFileName = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"luaFileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string luaFileName
    {
      get { return _luaFileName; }
      set { _luaFileName = value; }
    }

    private string _luaFunctionName = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"luaFunctionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string luaFunctionName
    {
      get { return _luaFunctionName; }
      set { _luaFunctionName = value; }
    }

    /// <summary>
    /// showBtn is an int stored as given, starting at 0 for a row built in code.
    /// </summary>
    private EvalueInit _showBtn = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"showBtn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int showBtn
    {
      get { return _showBtn.m_value; }
      set { _showBtn.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResSceneCollider table: one ResSceneCollider per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSceneColliderList")]
  public partial class ResSceneColliderList : global::ProtoBuf.IExtensible
  {
    public ResSceneColliderList() {}

    /// <summary>
    /// readonly list of rows that protobuf-net fills in place when the table is read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResSceneCollider> _list = new global::System.Collections.Generic.List<ResSceneCollider>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResSceneCollider> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A trigger box.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSceneColliderData")]
  public partial class ResSceneColliderData : global::ProtoBuf.IExtensible
  {
    public ResSceneColliderData() {}

    /// <summary>
    /// A box's name defaults to the empty string, so it is never null unless set to null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// pos, rot and size have no initializer, so a box made in code has null vectors until each is
    /// assigned, and reading pos.x on such a box throws NullReferenceException.
    /// </summary>
    private ResVector3 _pos;
    /// <summary>
    /// Each vector is a nested ResVector3 message written inside its own tag on the box.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResVector3 pos
    {
      get { return _pos; }
      set { _pos = value; }
    }

    private ResVector3 _rot;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResVector3 rot
    {
      get { return _rot; }
      set { _rot = value; }
    }

    private ResVector3 _size;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"size", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResVector3 size
    {
      get { return _size; }
      set { _size = value; }
    }

    /// <summary>
    /// Keeps undeclared fields of a box message so they are written back with it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
