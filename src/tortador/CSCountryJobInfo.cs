/*
 * Protocol-buffer message with one int country under field 1, encoded as key 0x08 then a varint; a
 * country of 0 writes nothing and a negative one takes ten bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryJobInfo")]
  public partial class CSCountryJobInfo : global::ProtoBuf.IExtensible
  {
    public CSCountryJobInfo() {}

    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
