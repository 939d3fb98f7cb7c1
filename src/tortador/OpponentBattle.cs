/*
 * Declares a protobuf-net message with no fields of its own; any fields in the incoming data end
 * up in extensionObject and are written back out on encoding.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpponentBattle")]
  public partial class OpponentBattle : global::ProtoBuf.IExtensible
  {
    public OpponentBattle() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
