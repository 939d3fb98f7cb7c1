/*
 * Declares p4399_login, a protobuf-net message with two optional strings, openid on tag 1 and
 * state on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"p4399_login")]
  public partial class p4399_login : global::ProtoBuf.IExtensible
  {
    public p4399_login() {}

    private string _openid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    /// <summary>
    /// state is an opaque string here; no check ties it to openid, and a null value is simply
    /// omitted from the encoding.
    /// </summary>
    private string _state = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// Keeps unknown tags.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
