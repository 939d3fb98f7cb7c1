/*
 * Declares baidu_login, a protobuf-net message whose only field is the optional string AccessToken
 * on tag 1; an unset, null token is left out of the encoded bytes.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"baidu_login")]
  public partial class baidu_login : global::ProtoBuf.IExtensible
  {
    public baidu_login() {}

    private string _AccessToken = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AccessToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string AccessToken
    {
      get { return _AccessToken; }
      set { _AccessToken = value; }
    }
    /// <summary>
    /// Lazily allocated store for tags this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
