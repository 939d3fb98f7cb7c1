/*
 * A protocol buffer message holding one optional string, requestId, at field tag 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"huawei_order")]
  public partial class huawei_order : global::ProtoBuf.IExtensible
  {
    public huawei_order() {}

    private string _requestId = default(string);
    /// <summary>
    /// requestId travels as length-prefixed UTF-8. Null is not written, and renumbering tag 1
    /// breaks exchange with existing data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"requestId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string requestId
    {
      get { return _requestId; }
      set { _requestId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
