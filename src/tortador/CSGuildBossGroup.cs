/*
 * Field-less protobuf-net message named CSGuildBossGroup; an instance without kept extensions
 * encodes to an empty payload.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildBossGroup")]
  public partial class CSGuildBossGroup : global::ProtoBuf.IExtensible
  {
    public CSGuildBossGroup() {}

    /// <summary>
    /// Unknown-field storage, null until createIfMissing asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
