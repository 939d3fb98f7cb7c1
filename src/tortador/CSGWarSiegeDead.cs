/*
 * Protobuf-net message named CSGWarSiegeDead that declares no data fields, so encoding it normally
 * yields zero bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarSiegeDead")]
  public partial class CSGWarSiegeDead : global::ProtoBuf.IExtensible
  {
    public CSGWarSiegeDead() {}

    /// <summary>
    /// Extension storage for unrecognized fields; null until first requested with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
