/*
 * A protobuf-net message holding one optional string, access_token, as field 1; fields read from
 * the wire with unknown tags go into an extension object, so they are written back out.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"qihoo_login")]
  public partial class qihoo_login : global::ProtoBuf.IExtensible
  {
    public qihoo_login() {}

    /// <summary>
    /// This is null until set, and protobuf-net skips null strings, so an unset token is absent
    /// from the output.
    /// </summary>
    private string _access_token = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"access_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string access_token
    {
      get { return _access_token; }
      set { _access_token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
