/*
 * A protobuf-net message with one optional string, openId, as field 1; it starts null and is not
 * written while null.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"samsung_login")]
  public partial class samsung_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses this parameterless constructor to create instances when deserializing.
    /// </summary>
    public samsung_login() {}

    private string _openId = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openId
    {
      get { return _openId; }
      set { _openId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
