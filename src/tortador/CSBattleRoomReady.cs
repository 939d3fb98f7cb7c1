/*
 * Has no fields, so encoding it yields an empty body apart from any unknown fields the extension
 * store carried over.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattleRoomReady")]
  public partial class CSBattleRoomReady : global::ProtoBuf.IExtensible
  {
    public CSBattleRoomReady() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
