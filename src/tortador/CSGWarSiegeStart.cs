/*
 * Field-less protobuf-net message named CSGWarSiegeStart; without kept extension data it encodes
 * to zero bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarSiegeStart")]
  public partial class CSGWarSiegeStart : global::ProtoBuf.IExtensible
  {
    public CSGWarSiegeStart() {}

    /// <summary>
    /// Retains fields not declared here; null until requested with createIfMissing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
