/*
 * Declares dangle_login, a protobuf-net message carrying two optional strings, umid on tag 1 and
 * token on tag 2, each null until set or read.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"dangle_login")]
  public partial class dangle_login : global::ProtoBuf.IExtensible
  {
    public dangle_login() {}

    private string _umid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"umid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string umid
    {
      get { return _umid; }
      set { _umid = value; }
    }
    /// <summary>
    /// Tag 2 is what identifies token in the stream; renumbering it would make previously encoded
    /// messages decode into the wrong member.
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
