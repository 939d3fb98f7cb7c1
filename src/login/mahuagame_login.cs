/*
 * Declares mahuagame_login, a protobuf-net message with two optional strings, mem_id on tag 1 and
 * token on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"mahuagame_login")]
  public partial class mahuagame_login : global::ProtoBuf.IExtensible
  {
    public mahuagame_login() {}

    /// <summary>
    /// mem_id is carried as a length-delimited string, and the setter stores it without conversion
    /// or check.
    /// </summary>
    private string _mem_id = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mem_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mem_id
    {
      get { return _mem_id; }
      set { _mem_id = value; }
    }
    private string _token = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// Keeps unknown tags so a decode and re-encode does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
