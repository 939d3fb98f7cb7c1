/*
 * Holds two integer fields, country and peerage, as a protobuf-net message under tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpponentCountry")]
  public partial class OpponentCountry : global::ProtoBuf.IExtensible
  {
    public OpponentCountry() {}

    /// <summary>
    /// Both fields are varints whose default of zero is not written, so a message with country 0
    /// and peerage 0 encodes to zero bytes and decodes back to both zeros.
    /// </summary>
    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    private int _peerage = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"peerage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
