/*
 * Declares pptv_login, a protobuf-net message with two optional strings, sessionid on tag 1 and
 * username on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"pptv_login")]
  public partial class pptv_login : global::ProtoBuf.IExtensible
  {
    public pptv_login() {}

    private string _sessionid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sessionid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sessionid
    {
      get { return _sessionid; }
      set { _sessionid = value; }
    }
    /// <summary>
    /// username may be absent independently of sessionid; when tag 2 is missing from input it
    /// decodes as null.
    /// </summary>
    private string _username = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }
    /// <summary>
    /// Created on demand to hold undeclared tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
