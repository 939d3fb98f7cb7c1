/*
 * Declares meizu_login, a protobuf-net message with two optional strings, uid on tag 1 and
 * session_id on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"meizu_login")]
  public partial class meizu_login : global::ProtoBuf.IExtensible
  {
    public meizu_login() {}

    private string _uid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Both members are independent: a message may carry session_id without uid or the reverse,
    /// since neither is required.
    /// </summary>
    private string _session_id = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"session_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_id
    {
      get { return _session_id; }
      set { _session_id = value; }
    }
    /// <summary>
    /// Lazily created holder for undeclared tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
