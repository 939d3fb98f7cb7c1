/*
 * Protocol-buffer message with two strings and a flag under fields 1 to 3, each omitted while null
 * or false.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSClientLuaReq")]
  public partial class CSClientLuaReq : global::ProtoBuf.IExtensible
  {
    public CSClientLuaReq() {}

    private string _cmd = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private string _body = default(string);
    /// <summary>
    /// The body string is sent exactly as assigned; nothing in this class compresses or inspects
    /// it, whatever the compress flag holds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string body
    {
      get { return _body; }
      set { _body = value; }
    }
    private bool _compress = default(bool);
    /// <summary>
    /// A bool is written as varint 1 under tag key 0x18 only when true; false equals the default
    /// and is omitted, so a reader gets false either way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"compress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool compress
    {
      get { return _compress; }
      set { _compress = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
