/*
 * Protobuf-net contract named CSGWarSiegeLeave that carries no data members, so it serializes to
 * an empty payload.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarSiegeLeave")]
  public partial class CSGWarSiegeLeave : global::ProtoBuf.IExtensible
  {
    public CSGWarSiegeLeave() {}

    /// <summary>
    /// Keeps unrecognized fields; remains null unless createIfMissing requests creation.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
