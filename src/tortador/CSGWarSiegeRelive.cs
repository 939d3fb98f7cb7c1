/*
 * Protobuf-net message contract named CSGWarSiegeRelive that declares nothing to serialize, giving
 * an empty payload.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarSiegeRelive")]
  public partial class CSGWarSiegeRelive : global::ProtoBuf.IExtensible
  {
    public CSGWarSiegeRelive() {}

    /// <summary>
    /// Unknown-field storage, lazily created through the IExtensible accessor below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
