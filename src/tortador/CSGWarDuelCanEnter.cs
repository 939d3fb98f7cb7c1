/*
 * Protobuf-net message contract named CSGWarDuelCanEnter with no data fields, so it serializes to
 * zero bytes unless extension fields were kept.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarDuelCanEnter")]
  public partial class CSGWarDuelCanEnter : global::ProtoBuf.IExtensible
  {
    public CSGWarDuelCanEnter() {}

    /// <summary>
    /// Keeps unknown fields met while decoding; stays null until requested.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
