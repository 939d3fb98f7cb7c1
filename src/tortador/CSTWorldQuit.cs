/*
 * Protobuf message with no declared fields; the explicit IExtensible method hands protobuf-net the
 * extensionObject slot that holds any fields it does not recognise.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldQuit")]
  public partial class CSTWorldQuit : global::ProtoBuf.IExtensible
  {
    public CSTWorldQuit() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
