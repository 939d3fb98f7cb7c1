/*
 * Carries one int, is_fall, at tag 1 as a plain varint. A value of 0 is the default and is not
 * written.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldBuyPower")]
  public partial class CSPworldBuyPower : global::ProtoBuf.IExtensible
  {
    public CSPworldBuyPower() {}

    private int _is_fall = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_fall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_fall
    {
      get { return _is_fall; }
      set { _is_fall = value; }
    }
    /// <summary>
    /// Stores unknown fields read from the wire so re-serializing keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
