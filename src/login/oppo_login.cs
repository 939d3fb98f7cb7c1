/*
 * Declares oppo_login, a protobuf-net message with two optional strings, oauth_token on tag 1 and
 * ssoid on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"oppo_login")]
  public partial class oppo_login : global::ProtoBuf.IExtensible
  {
    public oppo_login() {}

    /// <summary>
    /// Setters keep values exactly as given; a null oauth_token is not written, and decoding
    /// without tag 1 leaves it null.
    /// </summary>
    private string _oauth_token = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oauth_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string oauth_token
    {
      get { return _oauth_token; }
      set { _oauth_token = value; }
    }
    private string _ssoid = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ssoid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ssoid
    {
      get { return _ssoid; }
      set { _ssoid = value; }
    }
    /// <summary>
    /// Lazily created to hold tags this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
