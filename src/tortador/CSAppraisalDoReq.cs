/*
 * Request message with three integers: isBatch on tag 1, itmeId on tag 2 and type on tag 3. Each
 * is a varint that starts at zero and stays zero when absent.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAppraisalDoReq")]
  public partial class CSAppraisalDoReq : global::ProtoBuf.IExtensible
  {
    public CSAppraisalDoReq() {}

    /// <summary>
    /// isBatch is declared as an int, not a bool, so any integer value can be sent; nothing in this
    /// class limits it to 0 or 1.
    /// </summary>
    private int _isBatch = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isBatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isBatch
    {
      get { return _isBatch; }
      set { _isBatch = value; }
    }
    /// <summary>
    /// Property name kept as spelled, and the tag number is what the receiver matches on, not the
    /// name.
    /// </summary>
    private int _itmeId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itmeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itmeId
    {
      get { return _itmeId; }
      set { _itmeId = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
