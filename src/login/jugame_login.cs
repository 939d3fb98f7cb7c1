/*
 * Declares jugame_login, a protobuf-net message with one optional string field, sid, on tag 1,
 * null until assigned or decoded.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"jugame_login")]
  public partial class jugame_login : global::ProtoBuf.IExtensible
  {
    public jugame_login() {}

    private string _sid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    /// <summary>
    /// Holds any tags other than 1 found while decoding so they survive a re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
