/*
 * Carries one int id and a list of long rid values as a protobuf-net message, tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBagSendItemReq")]
  public partial class CSBagSendItemReq : global::ProtoBuf.IExtensible
  {
    public CSBagSendItemReq() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter, so callers fill it with Add.
    /// Protobuf-net appends decoded items to it. It is not packed, so each element carries its own
    /// tag, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _rid = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> rid
    {
      get { return _rid; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
