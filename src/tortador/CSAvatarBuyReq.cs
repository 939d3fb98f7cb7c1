/*
 * Request message carrying one integer, avatar, on protobuf tag 1. An avatar that is never set
 * decodes as zero, the same as an explicit zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAvatarBuyReq")]
  public partial class CSAvatarBuyReq : global::ProtoBuf.IExtensible
  {
    public CSAvatarBuyReq() {}

    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
