/*
 * Protobuf-net message contract named CSGWarSiegeGRank with no fields, whose payload is empty
 * unless extension data was retained.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarSiegeGRank")]
  public partial class CSGWarSiegeGRank : global::ProtoBuf.IExtensible
  {
    public CSGWarSiegeGRank() {}

    /// <summary>
    /// Preserves undeclared fields across a decode and re-encode; created lazily.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
