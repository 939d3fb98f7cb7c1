/*
 * Protobuf-net request message whose only field is the optional int opt, number 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildDissolveReq")]
  public partial class CSGuildDissolveReq : global::ProtoBuf.IExtensible
  {
    public CSGuildDissolveReq() {}

    private int _opt = default(int);
    /// <summary>
    /// Unlike the opt in CSGuildCreateReq at field 3, this opt sits at field 1 with key 0x08; 0 is
    /// not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opt
    {
      get { return _opt; }
      set { _opt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
