/*
 * Protocol-buffer message holding an int job under field 1 and a 64-bit rid under field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryAppoint")]
  public partial class CSCountryAppoint : global::ProtoBuf.IExtensible
  {
    public CSCountryAppoint() {}

    private int _job = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private long _rid = default(long);
    /// <summary>
    /// A long with TwosComplement becomes an ordinary varint of up to ten bytes; values up to 127
    /// fit in one byte, negatives always take ten, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
