/*
 * Protobuf-net message with two integers, pretty in field 1 and perfect in field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFishFinishReq")]
  public partial class CSFishFinishReq : global::ProtoBuf.IExtensible
  {
    public CSFishFinishReq() {}

    private int _pretty = default(int);
    /// <summary>
    /// Sent as a plain varint; negative values take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pretty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pretty
    {
      get { return _pretty; }
      set { _pretty = value; }
    }
    private int _perfect = default(int);
    /// <summary>
    /// Each is omitted at 0, so pretty = 3 with perfect = 0 encodes as just 08 03, and the reader
    /// still sees perfect as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"perfect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int perfect
    {
      get { return _perfect; }
      set { _perfect = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
