/*
 * Field-less protobuf-net message named CSGWarSiegeInspire; encoding an instance without kept
 * extensions produces no bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarSiegeInspire")]
  public partial class CSGWarSiegeInspire : global::ProtoBuf.IExtensible
  {
    public CSGWarSiegeInspire() {}

    /// <summary>
    /// Stores unknown fields read from the wire, allocated only when asked for.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
