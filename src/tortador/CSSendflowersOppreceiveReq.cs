/*
 * Carries one int, rid, at tag 1, encoded as a plain varint. A rid of 0 is the default and is not
 * written.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSendflowersOppreceiveReq")]
  public partial class CSSendflowersOppreceiveReq : global::ProtoBuf.IExtensible
  {
    public CSSendflowersOppreceiveReq() {}

    /// <summary>
    /// A rid of 300 encodes as 0x08 0xAC 0x02.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Holds unknown fields read from the wire.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
