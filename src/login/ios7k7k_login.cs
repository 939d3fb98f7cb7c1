/*
 * Declares ios7k7k_login, a protobuf-net message holding two optional strings, uid on tag 1 and
 * vkey on tag 2, both null on a new instance.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ios7k7k_login")]
  public partial class ios7k7k_login : global::ProtoBuf.IExtensible
  {
    public ios7k7k_login() {}

    private string _uid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// vkey is stored as given; a null value produces no tag 2 in the output, while an empty string
    /// produces a zero-length one.
    /// </summary>
    private string _vkey = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string vkey
    {
      get { return _vkey; }
      set { _vkey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
