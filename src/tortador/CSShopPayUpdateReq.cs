/*
 * Pairs an integer shopid (field 1) with a bool ispay_update (field 2) in a protobuf message, and
 * each property simply wraps a private backing field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShopPayUpdateReq")]
  public partial class CSShopPayUpdateReq : global::ProtoBuf.IExtensible
  {
    public CSShopPayUpdateReq() {}

    private int _shopid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shopid
    {
      get { return _shopid; }
      set { _shopid = value; }
    }
    /// <summary>
    /// A bool is sent as a varint of 0 or 1; false is the default and is left out of the stream.
    /// </summary>
    private bool _ispay_update = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ispay_update", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ispay_update
    {
      get { return _ispay_update; }
      set { _ispay_update = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
