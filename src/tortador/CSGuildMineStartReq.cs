/*
 * Protobuf-net request message with a single optional int, miner, in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildMineStartReq")]
  public partial class CSGuildMineStartReq : global::ProtoBuf.IExtensible
  {
    public CSGuildMineStartReq() {}

    private int _miner = default(int);
    /// <summary>
    /// Key 0x08 plus a varint; miner = 2 gives 08 02, and miner = 0 sends an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"miner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int miner
    {
      get { return _miner; }
      set { _miner = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
