/*
 * Carries a single int rid under tag 1 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChatCountrySilent")]
  public partial class CSChatCountrySilent : global::ProtoBuf.IExtensible
  {
    public CSChatCountrySilent() {}

    /// <summary>
    /// rid here is an int, while CSBagSendItemReq holds long rid values, so a value outside int
    /// range cannot be carried by this message.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
