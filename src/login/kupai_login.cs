/*
 * Declares kupai_login, a protobuf-net message whose single field is the optional string authcode
 * on tag 1.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"kupai_login")]
  public partial class kupai_login : global::ProtoBuf.IExtensible
  {
    public kupai_login() {}

    /// <summary>
    /// An unset authcode stays null and is left out when encoding; an empty string is still
    /// written.
    /// </summary>
    private string _authcode = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"authcode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string authcode
    {
      get { return _authcode; }
      set { _authcode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
