/*
 * Protobuf-net contract named CSGuildBossSelect declaring no members, so its encoded form is
 * normally zero bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildBossSelect")]
  public partial class CSGuildBossSelect : global::ProtoBuf.IExtensible
  {
    public CSGuildBossSelect() {}

    /// <summary>
    /// Holds fields this contract does not declare, allocated lazily.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
