/*
 * Protocol-buffer message with two ints, country under field 1 and rank under field 2, both
 * varint-encoded.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryImmigrate")]
  public partial class CSCountryImmigrate : global::ProtoBuf.IExtensible
  {
    public CSCountryImmigrate() {}

    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    private int _rank = default(int);
    /// <summary>
    /// Key for field 2 is 0x10, so a rank of 3 encodes as 0x10 0x03; 0 is omitted, so an unset rank
    /// reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
