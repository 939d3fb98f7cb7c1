/*
 * Declares jalranix_login, a protobuf-net message with one optional string, token, on tag 1; its
 * layout matches iostorrarex_login field for field.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"jalranix_login")]
  public partial class jalranix_login : global::ProtoBuf.IExtensible
  {
    public jalranix_login() {}

    /// <summary>
    /// The setter stores any value, including null or empty, without checks.
    /// </summary>
    private string _token = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
