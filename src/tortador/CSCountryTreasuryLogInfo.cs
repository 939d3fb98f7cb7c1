/*
 * Protocol-buffer message with a single int day under field 1; a day of 1 encodes as 0x08 0x01,
 * while 0 is omitted, leaving an empty payload indistinguishable from an unset day.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryTreasuryLogInfo")]
  public partial class CSCountryTreasuryLogInfo : global::ProtoBuf.IExtensible
  {
    public CSCountryTreasuryLogInfo() {}

    private int _day = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
