/*
 * Protobuf message with one integer id in field 1, wrapped by a plain property; unknown fields
 * survive through the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTaskAcceptReq")]
  public partial class CSTaskAcceptReq : global::ProtoBuf.IExtensible
  {
    public CSTaskAcceptReq() {}

    /// <summary>
    /// An id of 0 is never sent, so it cannot be told apart from a missing id.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
