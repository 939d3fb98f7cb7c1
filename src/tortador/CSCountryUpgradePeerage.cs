/*
 * Protocol-buffer message with one int peerage under field 1, written as key 0x08 and a varint; 0
 * is omitted, so a reader cannot distinguish peerage 0 from an unset field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryUpgradePeerage")]
  public partial class CSCountryUpgradePeerage : global::ProtoBuf.IExtensible
  {
    public CSCountryUpgradePeerage() {}

    private int _peerage = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"peerage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int peerage
    {
      get { return _peerage; }
      set { _peerage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
