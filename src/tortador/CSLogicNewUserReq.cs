namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLogicNewUserReq")]
  public partial class CSLogicNewUserReq : global::ProtoBuf.IExtensible
  {
    public CSLogicNewUserReq() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
