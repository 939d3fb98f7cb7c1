/*
 * Declares kaopu_pc_login, a protobuf-net message with the same two optional strings as
 * kaopu_login, openid on tag 1 and url on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"kaopu_pc_login")]
  public partial class kaopu_pc_login : global::ProtoBuf.IExtensible
  {
    public kaopu_pc_login() {}

    /// <summary>
    /// Both strings default to null, and null members are omitted when the message is written, so a
    /// blank instance encodes to zero bytes.
    /// </summary>
    private string _openid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private string _url = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string url
    {
      get { return _url; }
      set { _url = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
