/*
 * Protobuf-net message named CSGWarSiegeRank with no declared fields; its encoded form is normally
 * zero bytes long.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarSiegeRank")]
  public partial class CSGWarSiegeRank : global::ProtoBuf.IExtensible
  {
    public CSGWarSiegeRank() {}

    /// <summary>
    /// Holds any undeclared fields met while decoding, created on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
