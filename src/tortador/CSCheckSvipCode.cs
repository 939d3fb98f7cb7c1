/*
 * Protocol-buffer message holding a single string under field number 1. A null code is omitted
 * from the output, while a non-null string is written UTF-8 encoded after the key 0x0A and a
 * length prefix.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCheckSvipCode")]
  public partial class CSCheckSvipCode : global::ProtoBuf.IExtensible
  {
    public CSCheckSvipCode() {}

    private string _code = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string code
    {
      get { return _code; }
      set { _code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
