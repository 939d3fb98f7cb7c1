/*
 * Protobuf-net message type that declares no fields, so a new instance serializes to an empty byte
 * sequence.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDiamondCheckReq")]
  public partial class CSDiamondCheckReq : global::ProtoBuf.IExtensible
  {
    public CSDiamondCheckReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown wire fields are kept in extensionObject and written out again on serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
