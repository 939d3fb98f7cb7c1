/*
 * Protobuf-net message contract named CSGWarDuelEnter that declares no fields, so its encoded
 * payload is normally empty.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarDuelEnter")]
  public partial class CSGWarDuelEnter : global::ProtoBuf.IExtensible
  {
    public CSGWarDuelEnter() {}

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Creates the extension store lazily, and only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
