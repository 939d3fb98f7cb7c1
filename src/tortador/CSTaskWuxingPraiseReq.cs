/*
 * Protobuf message that declares no fields, so it carries no data of its own; unrecognised fields
 * read into it are kept in extensionObject.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTaskWuxingPraiseReq")]
  public partial class CSTaskWuxingPraiseReq : global::ProtoBuf.IExtensible
  {
    public CSTaskWuxingPraiseReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
