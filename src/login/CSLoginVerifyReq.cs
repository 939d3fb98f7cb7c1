/*
 * Verify request with no fields of its own; protobuf-net serializes it as an empty message apart
 * from whatever its extension object holds.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLoginVerifyReq")]
  public partial class CSLoginVerifyReq : global::ProtoBuf.IExtensible
  {
    public CSLoginVerifyReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
