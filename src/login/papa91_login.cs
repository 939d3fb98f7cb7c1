/*
 * Declares papa91_login, a protobuf-net message holding two optional strings, uid on tag 1 and
 * token on tag 2, the same layout as guopan_login.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"papa91_login")]
  public partial class papa91_login : global::ProtoBuf.IExtensible
  {
    public papa91_login() {}

    private string _uid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Changing tag 2 or the string type would stop earlier encoded messages from decoding token
    /// correctly.
    /// </summary>
    private string _token = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// Lazily allocated store for undeclared tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
