/*
 * Request message holding a repeated list of BagItem messages on tag 1. Each item is encoded as a
 * nested length-delimited message in list order.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBagBatchSellReq")]
  public partial class CSBagBatchSellReq : global::ProtoBuf.IExtensible
  {
    public CSBagBatchSellReq() {}

    /// <summary>
    /// The list starts empty and cannot be replaced. Callers add items, and decoding appends, so
    /// duplicates are kept as given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.BagItem> _items = new global::System.Collections.Generic.List<global::tortador.BagItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.BagItem> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
