/*
 * A message with no fields. Its type alone carries the request, and it encodes to zero bytes
 * unless unknown fields were kept.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRankRoleInfoReq")]
  public partial class CSRankRoleInfoReq : global::ProtoBuf.IExtensible
  {
    public CSRankRoleInfoReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
