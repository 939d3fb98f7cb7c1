/*
 * Contracts for input binding rows. ResInputControllerConfigList holds ResInputController rows,
 * and each row carries an ID, a window name and two repeated string lists, one of keys and one of
 * button names.
 */
namespace zenrelin
{
  /// <summary>
  /// A key binding of the input controller: the keys and the button they press.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResInputController")]
  public partial class ResInputController : global::ProtoBuf.IExtensible
  {
    public ResInputController() {}

    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// key and btnname are separate lists with no shared count. Nothing here matches key[i] to
    /// btnname[i] or checks that both lists are present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _key = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> key
    {
      get { return _key; }
    }

    /// <summary>
    /// Starts as "" and is always written because the member is IsRequired, so an empty name still
    /// reaches the data.
    /// </summary>
    private string _windowname = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"windowname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string windowname
    {
      get { return _windowname; }
      set { _windowname = value; }
    }

    private readonly global::System.Collections.Generic.List<string> _btnname = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"btnname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> btnname
    {
      get { return _btnname; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResInputController table: one ResInputController per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResInputControllerConfigList")]
  public partial class ResInputControllerConfigList : global::ProtoBuf.IExtensible
  {
    public ResInputControllerConfigList() {}

    /// <summary>
    /// Rows are appended in stream order, and duplicate IDs or keys are kept as they are.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResInputController> _list = new global::System.Collections.Generic.List<ResInputController>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResInputController> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
