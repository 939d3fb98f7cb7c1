/*
 * Has no data fields of its own. The serialized form holds nothing beyond unknown fields preserved
 * in the extension store.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattleRoomJoin")]
  public partial class CSBattleRoomJoin : global::ProtoBuf.IExtensible
  {
    public CSBattleRoomJoin() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
