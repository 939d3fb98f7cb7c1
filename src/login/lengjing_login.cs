/*
 * Declares lengjing_login, a protobuf-net message of four optional strings, userId, channel, token
 * and c_p_id, on tags 1 to 4; each defaults to null and is encoded only when non-null.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"lengjing_login")]
  public partial class lengjing_login : global::ProtoBuf.IExtensible
  {
    public lengjing_login() {}

    private string _userId = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// channel is free text with no allowed-value check in the setter.
    /// </summary>
    private string _channel = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    private string _token = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// Tag 4, not the name c_p_id, identifies this value in the encoding; keeping the number
    /// unchanged keeps earlier encoded messages readable.
    /// </summary>
    private string _c_p_id = default(string);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"c_p_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string c_p_id
    {
      get { return _c_p_id; }
      set { _c_p_id = value; }
    }
    /// <summary>
    /// Collects any tags this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
