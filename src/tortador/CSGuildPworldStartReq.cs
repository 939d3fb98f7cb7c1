/*
 * Request message pairing a map ID with an inspiredTimes count; protobuf-net writes each as a
 * varint under tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildPworldStartReq")]
  public partial class CSGuildPworldStartReq : global::ProtoBuf.IExtensible
  {
    public CSGuildPworldStartReq() {}

    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    /// <summary>
    /// Decoding a message that omits tag 2 leaves inspiredTimes at 0. A negative value is legal in
    /// the type and costs ten bytes.
    /// </summary>
    private int _inspiredTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inspiredTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int inspiredTimes
    {
      get { return _inspiredTimes; }
      set { _inspiredTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
