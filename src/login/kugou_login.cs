/*
 * Declares kugou_login, a protobuf-net message with two optional string fields, openid on tag 1
 * and token on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"kugou_login")]
  public partial class kugou_login : global::ProtoBuf.IExtensible
  {
    public kugou_login() {}

    private string _openid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    /// <summary>
    /// Because IsRequired is false, decoding succeeds even when tag 2 is absent; token is then left
    /// null rather than set to an empty string.
    /// </summary>
    private string _token = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
