/*
 * Carries three integers, index, shopid and itemid, as a protobuf message named CSShopBuyItemReq,
 * with field numbers 1 to 3 fixing where each sits on the wire. Each property reads and writes its
 * own backing field, and the explicit extension method keeps any incoming fields this type does
 * not declare.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShopBuyItemReq")]
  public partial class CSShopBuyItemReq : global::ProtoBuf.IExtensible
  {
    public CSShopBuyItemReq() {}

    /// <summary>
    /// Zero is never written to the stream, so a zero index and an absent one read back alike.
    /// </summary>
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private int _shopid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shopid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shopid
    {
      get { return _shopid; }
      set { _shopid = value; }
    }
    private int _itemid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
