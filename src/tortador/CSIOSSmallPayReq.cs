/*
 * Field-less request message; it serializes to zero bytes unless unknown fields were kept from an
 * earlier decode, so the message type alone conveys the request.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSIOSSmallPayReq")]
  public partial class CSIOSSmallPayReq : global::ProtoBuf.IExtensible
  {
    public CSIOSSmallPayReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
