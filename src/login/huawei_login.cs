/*
 * Declares huawei_login, a protobuf-net message with three optional string fields, access_token,
 * player_id and ts, on tags 1, 2 and 3.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"huawei_login")]
  public partial class huawei_login : global::ProtoBuf.IExtensible
  {
    public huawei_login() {}

    private string _access_token = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"access_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string access_token
    {
      get { return _access_token; }
      set { _access_token = value; }
    }
    private string _player_id = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    /// <summary>
    /// ts is carried as text, not a number: DataFormat.Default on a string means a length-delimited
    /// UTF-8 value, and any parsing is left to the reader.
    /// </summary>
    private string _ts = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ts
    {
      get { return _ts; }
      set { _ts = value; }
    }
    /// <summary>
    /// Keeps unknown tags read from the stream so they can be written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
