/*
 * A message with no fields. It encodes to zero bytes unless unknown fields were kept from an
 * earlier read, so only its type carries meaning.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlayerCanBuyReq")]
  public partial class CSPlayerCanBuyReq : global::ProtoBuf.IExtensible
  {
    public CSPlayerCanBuyReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
