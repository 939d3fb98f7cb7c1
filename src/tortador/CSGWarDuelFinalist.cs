/*
 * Field-less protobuf-net message named CSGWarDuelFinalist; an instance with no kept extension
 * data encodes to zero bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarDuelFinalist")]
  public partial class CSGWarDuelFinalist : global::ProtoBuf.IExtensible
  {
    public CSGWarDuelFinalist() {}

    /// <summary>
    /// Unknown fields read during deserialization land here, created on first request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
