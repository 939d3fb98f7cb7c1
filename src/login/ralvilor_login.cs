/*
 * A protobuf-net message with three optional strings, openid, time and sign, as fields 1 to 3.
 * Each starts null and is omitted when serialized while still null.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ralvilor_login")]
  public partial class ralvilor_login : global::ProtoBuf.IExtensible
  {
    public ralvilor_login() {}

    private string _openid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private string _time = default(string);
    /// <summary>
    /// time is carried as a string, not a number, so any parsing is left to whoever reads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string time
    {
      get { return _time; }
      set { _time = value; }
    }
    private string _sign = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This returns the extension store and creates it on first use only when createIfMissing is
    /// true; protobuf-net keeps fields with undeclared tags here.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
