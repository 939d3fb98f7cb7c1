/*
 * Request message with three integers: id on tag 1, type on tag 2 and seq on tag 3. All are
 * varints that start at zero, so a field missing from the input reads as zero after decoding.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAreaRTmonsterFinishReq")]
  public partial class CSAreaRTmonsterFinishReq : global::ProtoBuf.IExtensible
  {
    public CSAreaRTmonsterFinishReq() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Carries a caller-supplied sequence number. This class only stores it and never increments or
    /// checks it.
    /// </summary>
    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    /// <summary>
    /// Holds undeclared fields so they are re-emitted on serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
