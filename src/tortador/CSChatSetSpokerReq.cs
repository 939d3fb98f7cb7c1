/*
 * Carries a single int index under tag 1 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChatSetSpokerReq")]
  public partial class CSChatSetSpokerReq : global::ProtoBuf.IExtensible
  {
    public CSChatSetSpokerReq() {}

    /// <summary>
    /// A negative index would be written as a ten-byte varint under TwosComplement. An index of 0
    /// is omitted and reads back as 0.
    /// </summary>
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
