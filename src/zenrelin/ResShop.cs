/*
 * Holds the shop table's rows as protobuf-net contracts. ResShopList carries the ResShop rows
 * under tag 1. Each row carries a ResShopID, two int lists and an int sellnum. protobuf-net fills
 * the lists by adding to the instances their getters return. Tags the contracts do not declare are
 * kept through IExtensible, so a read followed by a write keeps them.
 */
namespace zenrelin
{
  /// <summary>
  /// A shop's goods.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResShop")]
  public partial class ResShop : global::ProtoBuf.IExtensible
  {
    public ResShop() {}

    private ResShopID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResShopID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    /// <summary>
    /// The field is readonly and has no setter, so protobuf-net adds each decoded tag-2 value to
    /// this list. Reading into an object that already holds values appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _coinid = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"coinid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> coinid
    {
      get { return _coinid; }
    }

    private readonly global::System.Collections.Generic.List<int> _changecons = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"changecons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> changecons
    {
      get { return _changecons; }
    }

    /// <summary>
    /// sellnum lives in an EvalueInit and is reached only through its m_value. Because it is
    /// required, it is written even at 0. For example, sellnum 5 goes out as 0x20 0x05:
    /// (4&lt;&lt;3)|0 = 32 = 0x20, then the varint 5.
    /// </summary>
    private EvalueInit _sellnum = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sellnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sellnum
    {
      get { return _sellnum.m_value; }
      set { _sellnum.m_value = value; }
    }

    /// <summary>
    /// GetExtensionObject creates this store only when createIfMissing is true. It holds fields
    /// whose tags this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResShop table: one ResShop per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResShopList")]
  public partial class ResShopList : global::ProtoBuf.IExtensible
  {
    public ResShopList() {}

    private readonly global::System.Collections.Generic.List<ResShop> _list = new global::System.Collections.Generic.List<ResShop>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResShop> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
