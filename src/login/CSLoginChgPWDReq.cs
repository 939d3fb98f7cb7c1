/*
 * Protobuf-net contract for the password-change request; it declares no fields, so any data it
 * carries rides in the extension object below.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLoginChgPWDReq")]
  public partial class CSLoginChgPWDReq : global::ProtoBuf.IExtensible
  {
    public CSLoginChgPWDReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
