/*
 * Declares anzhi_login, a protobuf-net message with three optional string fields, sid, cptoken and
 * deviceId, on tags 1, 2 and 3; the public constructor leaves all of them null.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"anzhi_login")]
  public partial class anzhi_login : global::ProtoBuf.IExtensible
  {
    public anzhi_login() {}

    /// <summary>
    /// Null means unset: protobuf-net skips null strings when writing, so an empty string and a
    /// missing value stay distinct on the wire.
    /// </summary>
    private string _sid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    private string _cptoken = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cptoken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cptoken
    {
      get { return _cptoken; }
      set { _cptoken = value; }
    }
    private string _deviceId = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"deviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string deviceId
    {
      get { return _deviceId; }
      set { _deviceId = value; }
    }
    /// <summary>
    /// Holds unrecognized tags read from the input.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
