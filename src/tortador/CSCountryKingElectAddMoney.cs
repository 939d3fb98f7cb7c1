/*
 * Protocol-buffer message with one int num under field 1. The value is sent as assigned, so a
 * negative num is written as a ten-byte varint, and nothing here restricts its range.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryKingElectAddMoney")]
  public partial class CSCountryKingElectAddMoney : global::ProtoBuf.IExtensible
  {
    public CSCountryKingElectAddMoney() {}

    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
