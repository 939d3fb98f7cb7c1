/*
 * Request message holding one cityID, with the same field layout as CSGuildPworldOpencityReq; only
 * the contract type chosen for decoding tells them apart.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildPworldRankReq")]
  public partial class CSGuildPworldRankReq : global::ProtoBuf.IExtensible
  {
    public CSGuildPworldRankReq() {}

    private int _cityID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cityID
    {
      get { return _cityID; }
      set { _cityID = value; }
    }
    /// <summary>
    /// Holds fields the reader does not know, so they survive a re-serialize. It is created only
    /// when GetExtensionObject is called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
