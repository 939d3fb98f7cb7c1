/*
 * Declares jrtt_login, a protobuf-net message carrying two optional strings, token on tag 1 and
 * u_id on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"jrtt_login")]
  public partial class jrtt_login : global::ProtoBuf.IExtensible
  {
    public jrtt_login() {}

    private string _token = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// u_id is a string, not an integer, on the wire; changing its type or tag number would break
    /// decoding of previously encoded messages.
    /// </summary>
    private string _u_id = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"u_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string u_id
    {
      get { return _u_id; }
      set { _u_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
