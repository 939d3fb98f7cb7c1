/*
 * Request message with no declared fields; only its type carries meaning, and it encodes to
 * nothing beyond any unknown fields kept from decoding.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSMallDiamondBuyReq")]
  public partial class CSMallDiamondBuyReq : global::ProtoBuf.IExtensible
  {
    public CSMallDiamondBuyReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
