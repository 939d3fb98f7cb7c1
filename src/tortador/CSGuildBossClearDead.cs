/*
 * Protobuf-net message contract named CSGuildBossClearDead with no data fields, so it normally
 * serializes to zero bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildBossClearDead")]
  public partial class CSGuildBossClearDead : global::ProtoBuf.IExtensible
  {
    public CSGuildBossClearDead() {}

    /// <summary>
    /// Keeps undeclared fields read from the wire; created only on request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
