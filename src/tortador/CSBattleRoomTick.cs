/*
 * Declares a fieldless protobuf-net message. Only unknown fields kept in its extension store can
 * add bytes to its encoded body.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattleRoomTick")]
  public partial class CSBattleRoomTick : global::ProtoBuf.IExtensible
  {
    public CSBattleRoomTick() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
