/*
 * A message with no fields. It encodes to zero bytes unless unknown fields were kept, so only its
 * type conveys anything.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRoleInfoReq")]
  public partial class CSRoleInfoReq : global::ProtoBuf.IExtensible
  {
    public CSRoleInfoReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
