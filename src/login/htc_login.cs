/*
 * Declares htc_login, a protobuf-net message of three optional strings, openid, account and sign,
 * on tags 1 to 3; the setters store whatever they get, and nothing here relates the three values
 * to each other.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"htc_login")]
  public partial class htc_login : global::ProtoBuf.IExtensible
  {
    public htc_login() {}

    private string _openid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private string _account = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string account
    {
      get { return _account; }
      set { _account = value; }
    }
    /// <summary>
    /// Tag 3, not the name sign, identifies this value on the wire, so it must stay matched with
    /// whatever encodes the other side.
    /// </summary>
    private string _sign = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
