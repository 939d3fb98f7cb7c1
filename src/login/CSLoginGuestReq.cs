/*
 * Guest login request sent as a protobuf-net message: field 1 holds the platform enum as a varint
 * and field 2 the id string. These numbers and names must match the receiver's schema.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLoginGuestReq")]
  public partial class CSLoginGuestReq : global::ProtoBuf.IExtensible
  {
    public CSLoginGuestReq() {}

    private global::login.PLATFORM_TYPE _platform = default(global::login.PLATFORM_TYPE);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::login.PLATFORM_TYPE platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    /// <summary>
    /// Starts as null; protobuf-net writes no field 2 while id is null, so the receiver sees it as
    /// absent.
    /// </summary>
    private string _id = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
