/*
 * Registration request as a protobuf-net contract with no declared fields; unknown fields read
 * from the wire are kept through the extension object.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLoginRegistReq")]
  public partial class CSLoginRegistReq : global::ProtoBuf.IExtensible
  {
    public CSLoginRegistReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
