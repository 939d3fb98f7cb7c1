/*
 * A protocol buffer message pairing two optional strings, ReqStr at tag 1 and Serialnumber at tag
 * 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ios_payInfo")]
  public partial class ios_payInfo : global::ProtoBuf.IExtensible
  {
    public ios_payInfo() {}

    private string _ReqStr = default(string);
    /// <summary>
    /// No size limit is applied here, so a long request string costs its full UTF-8 byte length
    /// plus a varint length prefix. Null is simply omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ReqStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ReqStr
    {
      get { return _ReqStr; }
      set { _ReqStr = value; }
    }
    private string _Serialnumber = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Serialnumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Serialnumber
    {
      get { return _Serialnumber; }
      set { _Serialnumber = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
