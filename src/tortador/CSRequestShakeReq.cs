/*
 * Carries one int, shake_count, at tag 1 as a plain varint. A count of 0 is the default and is not
 * written.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRequestShakeReq")]
  public partial class CSRequestShakeReq : global::ProtoBuf.IExtensible
  {
    public CSRequestShakeReq() {}

    /// <summary>
    /// A shake_count of 2 encodes as 0x08 0x02.
    /// </summary>
    private int _shake_count = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shake_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shake_count
    {
      get { return _shake_count; }
      set { _shake_count = value; }
    }
    /// <summary>
    /// Keeps unknown fields so they survive re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
