/*
 * Protocol-buffer message pairing an int type under field 1 with a string under field 2, each left
 * out while at its default.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSClientStoreSetReq")]
  public partial class CSClientStoreSetReq : global::ProtoBuf.IExtensible
  {
    public CSClientStoreSetReq() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// The property is itself named value, so inside its setter the keyword value still means the
    /// incoming argument and the assignment lands in _value; a null string is not written.
    /// </summary>
    private string _value = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
