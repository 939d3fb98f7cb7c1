/*
 * Declares a protobuf-net message with no fields. Its serialized body is empty except for any
 * unknown fields kept in the extension store.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattleInviteWorld")]
  public partial class CSBattleInviteWorld : global::ProtoBuf.IExtensible
  {
    public CSBattleInviteWorld() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
