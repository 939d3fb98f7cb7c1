/*
 * A protocol buffer message carrying one optional string, orderid, at field tag 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"jrtt_order")]
  public partial class jrtt_order : global::ProtoBuf.IExtensible
  {
    public jrtt_order() {}

    private string _orderid = default(string);
    /// <summary>
    /// Written as length-prefixed UTF-8. A null value is dropped, and tag 1 must stay fixed for
    /// older data to decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
