/*
 * Protobuf message with no declared fields; only fields it does not recognise are stored, in
 * extension storage that is created on first demand.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamPworldStartReq")]
  public partial class CSTeamPworldStartReq : global::ProtoBuf.IExtensible
  {
    public CSTeamPworldStartReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
