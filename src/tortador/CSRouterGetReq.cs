/*
 * Carries one int, sid, at tag 1 as a plain varint. A sid of 0 is not written and reads back as 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRouterGetReq")]
  public partial class CSRouterGetReq : global::ProtoBuf.IExtensible
  {
    public CSRouterGetReq() {}

    /// <summary>
    /// A negative sid would encode as ten bytes under TwosComplement.
    /// </summary>
    private int _sid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    /// <summary>
    /// Keeps unknown fields for re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
