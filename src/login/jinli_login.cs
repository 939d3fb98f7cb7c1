/*
 * Declares jinli_login, a protobuf-net message with two optional strings, playerID on tag 1 and
 * amigoToken on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"jinli_login")]
  public partial class jinli_login : global::ProtoBuf.IExtensible
  {
    public jinli_login() {}

    /// <summary>
    /// A missing tag 1 in the input leaves playerID null, so readers must handle null as well as
    /// empty.
    /// </summary>
    private string _playerID = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }
    /// <summary>
    /// Stored exactly as set; nothing here checks it against playerID.
    /// </summary>
    private string _amigoToken = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"amigoToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string amigoToken
    {
      get { return _amigoToken; }
      set { _amigoToken = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
