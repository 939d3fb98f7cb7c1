/*
 * Request message carrying one itemid under protobuf tag 1, serialized by protobuf-net.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildZlpSqReq")]
  public partial class CSGuildZlpSqReq : global::ProtoBuf.IExtensible
  {
    public CSGuildZlpSqReq() {}

    /// <summary>
    /// Decoded as 0 when the tag is missing, so a receiver cannot tell an unset itemid from item 0.
    /// </summary>
    private int _itemid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
