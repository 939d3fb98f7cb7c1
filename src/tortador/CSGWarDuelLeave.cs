/*
 * Protobuf-net contract named CSGWarDuelLeave with no members of its own, so its serialized form
 * is empty.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarDuelLeave")]
  public partial class CSGWarDuelLeave : global::ProtoBuf.IExtensible
  {
    public CSGWarDuelLeave() {}

    /// <summary>
    /// Holds fields this contract does not declare, allocated only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
