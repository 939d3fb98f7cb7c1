/*
 * Protobuf message with no declared fields, so receiving it is itself the content; any unknown
 * fields it carries are kept in extensionObject.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShopRongluReq")]
  public partial class CSShopRongluReq : global::ProtoBuf.IExtensible
  {
    public CSShopRongluReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
