/*
 * Protobuf message of an integer country (field 1) and a long tresury (field 2), the same two
 * leading fields as CWarCountryGroup but without group.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CWarEndCountry")]
  public partial class CWarEndCountry : global::ProtoBuf.IExtensible
  {
    public CWarEndCountry() {}

    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    /// <summary>
    /// As a long, tresury keeps values beyond the int range; 0 is not written on the wire.
    /// </summary>
    private long _tresury = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tresury", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long tresury
    {
      get { return _tresury; }
      set { _tresury = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
